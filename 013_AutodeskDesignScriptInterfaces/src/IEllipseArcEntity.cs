/*
 * An elliptical arc that adds its center, start and sweep angles, major and minor axis vectors and
 * its plane to ICurveEntity.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IEllipseArcEntity : ICurveEntity
    {
        IPointEntity CenterPoint { get; }
        double StartAngle { get; }
        double SweepAngle { get; }
        IVectorEntity MajorAxis { get; }
        IVectorEntity MinorAxis { get; }
        IPlaneEntity Plane { get; }
    }
}
