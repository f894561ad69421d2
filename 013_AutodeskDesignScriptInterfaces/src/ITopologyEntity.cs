/*
 * Vertex, edge and face lists of a geometry, which ITSplineTopologyEntity redeclares with T-spline
 * element types.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITopologyEntity : IGeometryEntity
    {
        IVertexEntity[] Vertices { get; }
        IEdgeEntity[] Edges { get; }
        IFaceEntity[] Faces { get; }
    }
}
