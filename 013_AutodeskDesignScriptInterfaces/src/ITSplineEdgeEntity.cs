/*
 * A T-spline edge that hides IEdgeEntity's faces and end vertices with T-spline types and adds a
 * UVN frame, an index, and border and manifold flags.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineEdgeEntity : IEdgeEntity
    {
        new ITSplineFaceEntity[] AdjacentFaces { get; }
        new ITSplineVertexEntity StartVertex { get; }
        new ITSplineVertexEntity EndVertex { get; }
        ITSplineUVNFrameEntity UVNFrame { get; }
        int Index { get; }
        bool IsBorder { get; }
        bool IsManifold { get; }
    }
}
