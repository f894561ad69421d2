/*
 * A T-spline vertex: its adjacency lists come back with T-spline element types, plus its index,
 * UVN frame, kind flags and valences.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineVertexEntity : IVertexEntity
    {
        /// <summary>
        /// The new keyword hides the IVertexEntity members of the same name; a caller holding the
        /// base type gets the base element types.
        /// </summary>
        new ITSplineEdgeEntity[] AdjacentEdges { get; }
        new ITSplineFaceEntity[] AdjacentFaces { get; }
        ITSplineUVNFrameEntity UVNFrame { get; }
        int Index { get; }
        bool IsStarPoint { get; }
        bool IsTPoint { get; }
        bool IsManifold { get; }
        int Valence { get; }
        int FunctionalValence { get; }
    }
}
