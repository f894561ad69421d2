/*
 * A read-only, disposable frame: a position with U, V and Normal vectors, as
 * ITSplineVertexEntity.UVNFrame hands out.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITSplineUVNFrameEntity : IDesignScriptEntity, IDisposable
    {
        IPointEntity Position { get; }
        IVectorEntity U { get; }
        IVectorEntity V { get; }
        IVectorEntity Normal { get; }
    }
}
