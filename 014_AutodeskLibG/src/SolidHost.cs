/*
 * Wraps a LibG Solid as an ISolidEntity, forwarding boolean, fillet, chamfer, shell, projection
 * and topology calls to the native solid and wrapping the results as host entities. Entity arrays
 * cross into native calls through SolidListFromISolidEntityArray and the EdgeHost helpers, and
 * native solid lists come back through ISolidEntityArrayFromSolidList. Lists built for a single
 * call are disposed right after it. Vertices, edges and faces are explicit ITopologyEntity
 * members, read through Topology from the same solid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Geometry.Tessellation.Extensions;

using Autodesk.GeometryPrimitives;

using Newtonsoft.Json.Linq;
using Autodesk.GeometryPrimitives.Dynamo.Design;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Autodesk.GeometryPrimitives.Dynamo.Topology;

using Autodesk.LibG;
using GeometryHost = Autodesk.LibG.GeometryHost;
using Dg = Autodesk.GeometryPrimitives.Dynamo;

namespace Autodesk.LibG
{
    public class SolidHost : GeometryHost, ISolidEntity
    {
        #region fields

        private Solid _solid;
        internal const string SolidTypeid = "dynamo.geometry:solid-1.0.0";
        #endregion

        #region constructors

        public SolidHost(Solid s) : base(s)
        {
            _solid = s;
        }

        public override IGeometryEntity Clone()
        {
            using var clone = _solid.clone();
            using var clonedLibGGeometry = Geometry.cast(clone);
            // The clone is wrapped through WrapAsEntity rather than a direct SolidHost
            // constructor, so the returned host type comes from that helper.
            return WrapAsEntity(Autodesk.LibG.Solid.cast(clonedLibGGeometry));
        }


        #endregion

        #region properties

        public Solid Solid
        {
            get { return _solid; }
        }

        /// <summary>
        /// se must be a SolidHost; any other entity makes the as cast null, and reading Solid then
        /// throws NullReferenceException.
        /// </summary>
        public static Solid SolidFromISolidEntity(ISolidEntity se)
        {
            return (se as SolidHost).Solid;
        }

        /// <summary>
        /// Each native solid is wrapped in order. The list stays owned by the caller, and Separate
        /// disposes it after this returns.
        /// </summary>
        public static ISolidEntity[] ISolidEntityArrayFromSolidList(SolidList sl)
        {
            var solidEntities = new List<ISolidEntity>(sl.Count);
            foreach (var solid in sl)
                solidEntities.Add(new SolidHost(solid));

            return solidEntities.ToArray();
        }

        public static SolidList SolidListFromISolidEntityArray(IEnumerable<ISolidEntity> solids)
        {
            // Capacity is the sequence count, and each solid is added in order after passing
            // through SolidFromISolidEntity.
            var slsolids = new SolidList(solids.Count());
            foreach (var solid in solids)
                slsolids.Add(SolidFromISolidEntity(solid));

            return slsolids;
        }

        /// <summary>
        /// new hides an inherited Area, so which one runs depends on the reference's static type.
        /// This one reads the native solid's area.
        /// </summary>
        public new double Area => _solid.area();

        public double Volume => _solid.volume();
        #endregion

        #region methods

        public ISolidEntity Difference(ISolidEntity geometry)
        {
            return new SolidHost(_solid.difference(SolidFromISolidEntity(geometry)));
        }
        public ISolidEntity DifferenceAll(ISolidEntity[] solids)
        {
            // The converted list lives only for the difference_all call.
            using var sl = SolidListFromISolidEntityArray(solids);
            return new SolidHost(_solid.difference_all(sl));
        }
        public ISolidEntity? Union(ISolidEntity geometry)
        {
            return new SolidHost(_solid.csg_union(SolidFromISolidEntity(geometry)));
        }

        public ISolidEntity? Fillet(IEdgeEntity[] edges, double radius)
        {
            using var el = EdgeHost.EdgeListFromIEdgeEntityArray(edges);
            return new SolidHost(_solid.fillet(el, radius));
        }
        public ISolidEntity? Chamfer(IEdgeEntity[] edges, double offset)
        {
            using var el = EdgeHost.EdgeListFromIEdgeEntityArray(edges);
            return new SolidHost(_solid.chamfer(el, offset));
        }
        public IPointEntity? Centroid()
        {
            return new PointHost(_solid.centroid());
        }
        public ISolidEntity? ThinShell(double internalFaceThickness, double externalFaceThickness)
        {
            return new SolidHost(_solid.thin_shell(internalFaceThickness, externalFaceThickness));
        }
        public IGeometryEntity[] ProjectInputOnto(IGeometryEntity geometryEntity, IVectorEntity dir)
        {
            // geometryEntity goes through GeometryFromIGeometryEntity, and dir must be a
            // VectorHost. The returned native list is disposed once its items are wrapped.
            var geometry = GeometryFromIGeometryEntity(geometryEntity);
            var vector = (dir as VectorHost).Vector;
            using var geoList = _solid.project_input_onto(geometry, vector);
            return GeometryHost.IGeometryArrayFromGeometryList(geoList);
        }
        public ISolidEntity[] Separate()
        {
            using var solidList = _solid.separate();
            return ISolidEntityArrayFromSolidList(solidList);
        }

        /// <summary>
        /// These are explicit interface members, reachable only through an ITopologyEntity
        /// reference, and each read builds a new array from a disposed native list.
        /// </summary>
        IVertexEntity[] ITopologyEntity.Vertices
        {
            get
            {
                using var vertexList = Topology.vertices(_solid);
                return VertexHost.VertexListToIVertexEntityArray(vertexList);
            }
        }

        IEdgeEntity[] ITopologyEntity.Edges
        {
            get
            {
                using var edgeList = Topology.edges(_solid);
                return EdgeHost.EdgeListToIEdgeEntityArray(edgeList);
            }
        }

        IFaceEntity[] ITopologyEntity.Faces
        {
            get
            {
                using var faceList = Topology.faces(_solid);
                return FaceHost.FaceListToIFaceEntityArray(faceList);
            }
        }

        /// <summary>
        /// Reads the native solid through the Solid property and wraps the repaired result through
        /// WrapAsEntity.
        /// </summary>
        public IGeometryEntity Repair()
        {
            return WrapAsEntity(Solid.Repair());
        }

        #endregion
    }
}
