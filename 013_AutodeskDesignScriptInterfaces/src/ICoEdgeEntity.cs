/*
 * Ties an edge to a loop: co-edges chain through Previous and Next, reach their paired co-edge
 * through Partner, and expose their vertices, a direction flag and a parameter curve.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICoEdgeEntity : IDesignScriptEntity, IDisposable
    {
        ICoEdgeEntity Previous { get; }
        ICoEdgeEntity Next { get; }
        ICoEdgeEntity Partner { get; }
        IEdgeEntity Edge { get; }
        ILoopEntity Loop { get; }
        IVertexEntity StartVertex { get; }
        IVertexEntity EndVertex { get; }
        bool Reversed { get; }
        ICurveEntity ParameterCurve { get; }
    }
}
