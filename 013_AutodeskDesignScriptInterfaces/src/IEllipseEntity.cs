/*
 * An ellipse curve that adds its center point and its major and minor axis vectors to
 * ICurveEntity.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IEllipseEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        IVectorEntity MajorAxis { get; }
        IVectorEntity MinorAxis { get; }
    }
}
