/*
 * A circle curve that adds a center point and a radius to ICurveEntity.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICircleEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        double Radius { get; }
    }
}
