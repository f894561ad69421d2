/*
 * Wraps a LibG PolySurface as an IPolySurfaceEntity, passing the same native object to the
 * SurfaceHost base and keeping it typed in _polySurface. Each interface member forwards to the
 * native poly surface and wraps what comes back. Lists of surfaces, boundaries or solids become
 * arrays of host entities, and the native lists are disposed once their items are wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Geometry.Tessellation;
using Autodesk.DesignScript.Geometry.Tessellation.Extensions;
using Autodesk.DesignScript.Geometry.Tessellation.Interfaces;

using LibGCoordinateSystem = Autodesk.LibG.CoordinateSystem;
using PolyCurveHost = Autodesk.LibG.PolyCurveHost;

using Autodesk.LibG;


namespace Autodesk.LibG
{
    public class PolySurfaceHost : SurfaceHost, IPolySurfaceEntity
    {

        #region fields
        protected PolySurface _polySurface;

        #endregion

        #region public properties

        public PolySurface PolySurface
        {
            get { return _polySurface; }
        }

        #endregion

        #region constructor(s)
        public PolySurfaceHost(PolySurface ps)
            : base(ps)
        {
            _polySurface = ps;
        }

        /// <summary>
        /// The intermediate clone and its Geometry-typed cast are disposed on return; only the
        /// PolySurface-typed cast is wrapped in the new host.
        /// </summary>
        public override IGeometryEntity Clone()
        {
            using var clone = _polySurface.clone();
            using var clonedLibGGeometry = Geometry.cast(clone);
            return new PolySurfaceHost(PolySurface.cast(clonedLibGGeometry));
        }


        #endregion

        #region interface methods
        public ISurfaceEntity[] Surfaces()
        {
            using var surfaceList = _polySurface.surfaces();
            return SurfaceHost.ISurfaceEntityArrayFromSurfaceList(surfaceList);
        }
        /// <summary>
        /// Each boundary PolyCurve is wrapped as a PolyCurveHost in the order the native list gives
        /// them, and an empty list gives an empty array.
        /// </summary>
        public IPolyCurveEntity[] UnconnectedBoundaries()
        {
            using var pcList = _polySurface.unconnected_boundaries();
            var ipolycurves = new List<IPolyCurveEntity>(pcList.Count);
            foreach (var pc in pcList)
                ipolycurves.Add(new PolyCurveHost(pc));

            return ipolycurves.ToArray();
        }
        public ISolidEntity[] ExtractSolids()
        {
            using var solidList = _polySurface.extract_solids();
            var solidEntities = new List<ISolidEntity>(solidList.Count);
            foreach (var solid in solidList)
                solidEntities.Add(new SolidHost(solid));

            return solidEntities.ToArray();
        }
        public ISurfaceEntity[] LocateSurfacesByPoint(IPointEntity point, IVectorEntity direction)
        {
            // point must be a PointHost and direction a VectorHost. Any other entity makes its as
            // cast null, and the member access then throws. Results are wrapped as plain
            // SurfaceHost objects, not as more specific hosts.
            using var surfaceList = _polySurface.locate_surfaces_by_point((point as PointHost).Point, (direction as VectorHost).Vector);
            var surfEntities = new List<ISurfaceEntity>(surfaceList.Count);
            foreach (var surf in surfaceList)
                surfEntities.Add(new SurfaceHost(surf));

            return surfEntities.ToArray();
        }
        public ISurfaceEntity[] LocateSurfacesByLine(ILineEntity line)
        {
            // line must be a LineHost for the same reason, and hits are wrapped the same way.
            using var surfaceList = _polySurface.locate_surfaces_by_line((line as LineHost).Line);
            var surfEntities = new List<ISurfaceEntity>(surfaceList.Count);
            foreach (var surf in surfaceList)
                surfEntities.Add(new SurfaceHost(surf));

            return surfEntities.ToArray();
        }
        public IPolySurfaceEntity Fillet(IEdgeEntity[] edges, double radius)
        {
            // The edges are converted to a native EdgeList that lives only for the fillet call,
            // and the native result is wrapped in a new PolySurfaceHost.
            using var ess = EdgeHost.EdgeListFromIEdgeEntityArray(edges);
            return new PolySurfaceHost(_polySurface.fillet(ess, radius));
        }
        public IPolySurfaceEntity Chamfer(IEdgeEntity[] edges, double offset)
        {
            // Chamfer follows the same pattern as Fillet, with the chamfer offset in place of the
            // radius.
            using var ess = EdgeHost.EdgeListFromIEdgeEntityArray(edges);
            return new PolySurfaceHost(_polySurface.chamfer(ess, offset));
        }
        /// <summary>
        /// The surface, edge and vertex counts come straight from the native object without
        /// building any list or wrappers.
        /// </summary>
        public int SurfaceCount()
        {
            return _polySurface.surface_count();
        }
        public int EdgeCount()
        {
            return _polySurface.edge_count();
        }
        public int VertexCount()
        {
            return _polySurface.vertex_count();
        }
        #endregion
    }
}
