/*
 * A face that lists its edges, vertices and loops and gives its underlying surface through a
 * method call.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IFaceEntity : IDesignScriptEntity, IDisposable
    {
        IEdgeEntity[] Edges { get; }
        IVertexEntity[] Vertices { get; }
        ILoopEntity[] Loops { get; }
        ISurfaceEntity SurfaceGeometry();
    }
}
