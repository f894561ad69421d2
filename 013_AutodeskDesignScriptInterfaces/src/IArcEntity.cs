/*
 * An arc curve that adds its center, radius, and start and sweep angles to the ICurveEntity
 * operations it inherits.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IArcEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        double Radius { get; }
        /// <summary>
        /// Angles are in degrees.
        /// </summary>
        double StartAngle { get; }
        double SweepAngle { get; }
    }
}
