using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineTopologyEntity : ITopologyEntity
    {
        /// <summary>
        /// The T-spline twins of the topology lists; the ITopologyEntity members give the same items.
        /// </summary>
        new ITSplineVertexEntity[] Vertices { get; }
        new ITSplineEdgeEntity[] Edges { get; }
        new ITSplineFaceEntity[] Faces { get; }
        ITSplineVertexEntity[] RegularVertices { get; }
        ITSplineVertexEntity[] StarPointVertices { get; }
        ITSplineVertexEntity[] TPointVertices { get; }
        ITSplineVertexEntity[] NonManifoldVertices { get; }
        ITSplineVertexEntity[] BorderVertices { get; }
        ITSplineVertexEntity[] InnerVertices { get; }
        /// <summary>
        /// Keys: all, regular, tPoints, starPoints, nonManifold, border, inner.
        /// </summary>
        Dictionary<string, ITSplineVertexEntity[]> DecomposedVertices();
        ITSplineEdgeEntity[] NonManifoldEdges { get; }
        ITSplineEdgeEntity[] BorderEdges { get; }
        ITSplineEdgeEntity[] InnerEdges { get; }
        /// <summary>
        /// Keys: all, nonManifold, border, inner.
        /// </summary>
        Dictionary<string, ITSplineEdgeEntity[]> DecomposedEdges();
        ITSplineFaceEntity[] RegularFaces { get; }
        ITSplineFaceEntity[] NGonFaces { get; }
        ITSplineFaceEntity[] InnerFaces { get; }
        ITSplineFaceEntity[] BorderFaces { get; }
        /// <summary>
        /// Keys: all, nGons, regular, border, inner.
        /// </summary>
        Dictionary<string, ITSplineFaceEntity[]> DecomposedFaces();
        ITSplineVertexEntity VertexByIndex(int index);
        ITSplineEdgeEntity EdgeByIndex(int index);
        ITSplineFaceEntity FaceByIndex(int index);
        int VerticesCount { get; }
        int EdgesCount { get; }
        int FacesCount { get; }
    }
}
