using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    /// <summary>
    /// Base for hosts of kernel geometry. WrapAsEntity picks the most specific host for a kernel
    /// geometry from the type name the kernel gives it.
    /// </summary>
    public abstract class GeometryHost : GraphicItemHost, IGeometryEntity
    {
        /// <summary>
        /// The same kernel object the base classes hold, kept as a geometry.
        /// </summary>
        protected Geometry _geometry;

        public GeometryHost(Geometry geometry) : base(geometry)
        {
            _geometry = geometry;
        }

        /// <summary>
        /// Clones the kernel geometry and wraps the copy by its type; hosts that know their kernel
        /// type override it.
        /// </summary>
        public virtual IGeometryEntity Clone()
        {
            using (var clone = _geometry.clone())
                return WrapAsEntity(Geometry.cast(clone));
        }

        #region Conversions

        /// <summary>
        /// Wraps a kernel geometry in the host of its kernel type name, or returns null for null.
        /// The host takes the geometry over: it keeps it when it already has the host's kernel
        /// type, and otherwise keeps a cast of it and disposes it.
        /// </summary>
        public static IGeometryEntity WrapAsEntity(Geometry geometry)
        {
            if (geometry == null)
                return null;

            var typeName = geometry.type_name();
            switch (typeName)
            {
                case "Point": return new PointHost(Take(geometry, Point.cast));
                case "Plane": return new PlaneHost(Take(geometry, Plane.cast));
                case "Line": return new LineHost(Take(geometry, Line.cast));
                case "Arc": return new ArcHost(Take(geometry, Arc.cast));
                case "Circle": return new CircleHost(Take(geometry, Circle.cast));
                case "Ellipse": return new EllipseHost(Take(geometry, Ellipse.cast));
                case "EllipseArc": return new EllipseArcHost(Take(geometry, EllipseArc.cast));
                case "Helix": return new HelixHost(Take(geometry, Helix.cast));
                case "NurbsCurve": return new NurbsCurveHost(Take(geometry, BSplineCurve.cast));
                case "PolyCurve": return new PolyCurveHost(Take(geometry, PolyCurve.cast));
                case "Polygon": return new PolygonHost(Take(geometry, Polygon.cast));
                case "Rectangle": return new RectangleHost(Take(geometry, Rectangle.cast));
                case "Curve": return new CurveHost(Take(geometry, Curve.cast));
                case "NurbsSurface": return new NurbsSurfaceHost(Take(geometry, BSplineSurface.cast));
                case "PolySurface": return new PolySurfaceHost(Take(geometry, PolySurface.cast));
                case "Surface": return new SurfaceHost(Take(geometry, Surface.cast));
                case "Sphere": return new SphereHost(Take(geometry, Sphere.cast));
                case "Cylinder": return new CylinderHost(Take(geometry, Cylinder.cast));
                case "Cone": return new ConeHost(Take(geometry, Cone.cast));
                case "Cuboid": return new CuboidHost(Take(geometry, Cuboid.cast));
                case "Solid": return new SolidHost(Take(geometry, Solid.cast));
                case "TSplineSurface": return new TSplineSurfaceHost(Take(geometry, TSplineSurface.cast));
                default:
                    throw new NotSupportedException("No host wraps the kernel type " + typeName);
            }
        }

        private static T Take<T>(Geometry geometry, Func<Geometry, T> cast) where T : Geometry
        {
            if (geometry is T typed)
                return typed;
            using (geometry)
                return cast(geometry);
        }

        /// <summary>
        /// Only works for entities made by this layer; any other entity makes the "as" cast null
        /// and throws.
        /// </summary>
        public static Geometry GeometryFromIGeometryEntity(IGeometryEntity entity)
        {
            return (entity as GeometryHost)._geometry;
        }

        /// <summary>
        /// Wraps every item by its type, in list order.
        /// </summary>
        public static IGeometryEntity[] IGeometryArrayFromGeometryList(GeometryList geometries)
        {
            var entities = new List<IGeometryEntity>(geometries.Count);
            foreach (var g in geometries)
                entities.Add(WrapAsEntity(g));
            return entities.ToArray();
        }

        /// <summary>
        /// The returned list belongs to the caller, who must dispose it.
        /// </summary>
        internal static GeometryList GeometryListFromIGeometryEntityArray(IGeometryEntity[] entities)
        {
            var geometries = new GeometryList(entities.Length);
            foreach (var e in entities)
                geometries.Add(GeometryFromIGeometryEntity(e));
            return geometries;
        }

        #endregion

        #region Topology

        /// <summary>
        /// The vertices, edges and faces of a topology (a surface or a solid); other geometry has
        /// none.
        /// </summary>
        public IVertexEntity[] Vertices
        {
            get
            {
                if (!(_geometry is Topology topology))
                    return new IVertexEntity[0];
                using (var vertices = Topology.vertices(topology))
                    return VertexHost.VertexListToIVertexEntityArray(vertices);
            }
        }

        public IEdgeEntity[] Edges
        {
            get
            {
                if (!(_geometry is Topology topology))
                    return new IEdgeEntity[0];
                using (var edges = Topology.edges(topology))
                    return EdgeHost.EdgeListToIEdgeEntityArray(edges);
            }
        }

        public IFaceEntity[] Faces
        {
            get
            {
                if (!(_geometry is Topology topology))
                    return new IFaceEntity[0];
                using (var faces = Topology.faces(topology))
                    return FaceHost.FaceListToIFaceEntityArray(faces);
            }
        }

        #endregion
    }
}
