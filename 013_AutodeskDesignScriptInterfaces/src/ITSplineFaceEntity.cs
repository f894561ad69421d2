/*
 * A T-spline face that hides IFaceEntity's edges and vertices with T-spline types and adds a UVN
 * frame, an index, a valence and a side count.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineFaceEntity : IFaceEntity
    {
        new ITSplineEdgeEntity[] Edges { get; }
        new ITSplineVertexEntity[] Vertices { get; }
        ITSplineUVNFrameEntity UVNFrame { get; }
        int Index { get; }
        int Valence { get; }
        int Sides { get; }
    }
}
