/*
 * A helix curve that adds its angle, its pitch, its radius and an axis given by a point and a
 * direction.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IHelixEntity : ICurveEntity
    {
        double Angle { get; }
        IVectorEntity AxisDirection { get; }
        IPointEntity AxisPoint { get; }
        double Pitch { get; }
        double Radius { get; }
    }
}
