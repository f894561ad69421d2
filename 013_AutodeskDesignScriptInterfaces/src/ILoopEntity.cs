/*
 * A loop on a face, made of co-edges, with a flag telling whether it is external.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ILoopEntity : IDesignScriptEntity, IDisposable
    {
        IFaceEntity Face { get; }
        ICoEdgeEntity[] CoEdges { get; }
        bool IsExternal { get; }
    }
}
