using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    /// <summary>
    /// Wraps a kernel surface; its vertices, edges and faces come from the topology base.
    /// </summary>
    public class SurfaceHost : TopologyHost, ISurfaceEntity
    {
        protected Surface _surface;

        public Surface Surface => _surface;

        public SurfaceHost(Surface surface) : base(surface)
        {
            _surface = surface;
        }

        /// <summary>
        /// Only works for entities made by this layer; any other entity makes the "as" cast null
        /// and throws.
        /// </summary>
        public static Surface SurfaceFromISurfaceEntity(ISurfaceEntity se)
        {
            return (se as SurfaceHost).Surface;
        }

        /// <summary>
        /// Wraps each surface by its type, in list order, so a NURBS surface gets a
        /// NurbsSurfaceHost.
        /// </summary>
        public static ISurfaceEntity[] ISurfaceEntityArrayFromSurfaceList(SurfaceList sl)
        {
            var surfaces = new List<ISurfaceEntity>(sl.Count);
            foreach (var s in sl)
                surfaces.Add(WrapAsEntity(s) as ISurfaceEntity);
            return surfaces.ToArray();
        }
    }
}
