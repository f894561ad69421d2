/*
 * A solid cone read through its two end points, the radius at each end, its height and a radius
 * ratio.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IConeEntity : ISolidEntity
    {
        IPointEntity StartPoint { get; }
        IPointEntity EndPoint { get; }
        double StartRadius { get; }
        double EndRadius { get; }
        double Height { get; }
        double RadiusRatio { get; }
    }
}
