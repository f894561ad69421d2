/*
 * A surface made of several surfaces that lists its parts, open boundaries and solids, finds
 * surfaces by point and direction or by line, fillets or chamfers edges, and counts its parts.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPolySurfaceEntity : ISurfaceEntity
    {
        ISurfaceEntity[] Surfaces();
        IPolyCurveEntity[] UnconnectedBoundaries();
        ISolidEntity[] ExtractSolids();
        ISurfaceEntity[] LocateSurfacesByPoint(IPointEntity point, IVectorEntity direction);
        ISurfaceEntity[] LocateSurfacesByLine(ILineEntity line);
        IPolySurfaceEntity Fillet(IEdgeEntity[] edges, double radius);
        IPolySurfaceEntity Chamfer(IEdgeEntity[] edges, double offset);
        int SurfaceCount();
        int EdgeCount();
        int VertexCount();
    }
}
