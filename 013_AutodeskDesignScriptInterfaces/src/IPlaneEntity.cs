/*
 * A plane given by an origin, a normal and two axes, which converts to a coordinate system and
 * offsets by a distance.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPlaneEntity : IGeometryEntity
    {
        IVectorEntity Normal { get; }
        IPointEntity Origin { get; }
        IVectorEntity XAxis { get; }
        IVectorEntity YAxis { get; }
        ICoordinateSystemEntity ToCoordinateSystem();
        IPlaneEntity Offset(double dist);
    }
}
