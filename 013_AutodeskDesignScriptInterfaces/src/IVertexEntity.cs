using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    [ExportToProtoGeometryClass]
    [TrackResult("AdjacentEdges", "AdjacentFaces")]
    public interface IVertexEntity : IDesignScriptEntity, IDisposable
    {
        /// <summary>
        /// Underlying point geometry.
        /// </summary>
        IPointEntity PointGeometry { get; }
        /// <summary>
        /// The list of edges adjacent to this vertex.
        /// </summary>
        IEdgeEntity[] AdjacentEdges { get; }
        IFaceEntity[] AdjacentFaces { get; }
    }
}
