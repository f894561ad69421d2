/*
 * Abstract base for topology hosts that passes its geometry straight to GeometryHost.
 */
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public abstract class TopologyHost : GeometryHost, ITopologyEntity 
    {
        #region LifeCycle

        public TopologyHost(Geometry e) : base(e) { }

        #endregion
    }
}
