/*
 * An edge that gives its curve geometry, its adjacent faces, its start and end vertices and its
 * co-edges.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IEdgeEntity : IDesignScriptEntity, IDisposable
    {
        ICurveEntity CurveGeometry { get; }
        IFaceEntity[] AdjacentFaces { get; }
        IVertexEntity StartVertex { get; }
        IVertexEntity EndVertex { get; }
        ICoEdgeEntity[] CoEdges { get; }
    }
}
