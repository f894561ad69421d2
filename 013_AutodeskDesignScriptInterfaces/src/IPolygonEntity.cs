/*
 * A polygon poly-curve that adds its plane, its deviation from that plane, its corners, center and
 * self-intersections, and a point containment test.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPolygonEntity : IPolyCurveEntity
    {
        double PlaneDeviation { get; }
        IPlaneEntity Plane { get; }
        IPointEntity[] Corners();
        IPointEntity Center();
        IPointEntity[] SelfIntersections();
        bool ContainmentTest(IPointEntity point);
    }
}
