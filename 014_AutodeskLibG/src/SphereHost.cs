/*
 * Adapts a LibG Sphere to the ISphereEntity interface, exposing its center and radius, cloning it,
 * and converting it to and from a JSON solid record. For instanced rendering,
 * AddBaseTessellationImpl tessellates one unit sphere at the origin and tags its mesh vertices
 * with the type's shared GUID. AddInstanceImpl then adds, per sphere, a matrix that places that
 * mesh and scales it by the radius. ToJson and FromJsonSphere are inverses: the radius travels as
 * a vector whose length is the radius and whose direction, with the saved axis, fixes the
 * orientation.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.GeometryPrimitives.Dynamo;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG
{
    public class SphereHost : SolidHost, ISphereEntity
    {
        /// <summary>
        /// Same object passed to the base constructor, kept typed as Sphere so sphere-specific
        /// calls need no cast.
        /// </summary>
        protected Sphere _sphere;

        internal const string SphereTypeid = "autodesk.geometry.surface:sphere-1.0.0";

        public SphereHost(Sphere s) : base(s)
        {
            _sphere = s;
        }

        public override IGeometryEntity Clone()
        {
            // The native clone comes back untyped, so it is cast to Geometry and then to Sphere;
            // the using blocks dispose both intermediates once the new host holds the cast result.
            using (var ti = _sphere.clone())
            {
                using (var g = LibG.Geometry.cast(ti))
                {
                    return new SphereHost(Sphere.cast(g));
                }
            }
        }

        public IPointEntity CenterPoint => new PointHost(_sphere.center_point());

        public double Radius => _sphere.radius();

        public override bool InstanceInfoAvailable => true;

        /// <summary>
        /// Looked up by type, so every SphereHost shares one base mesh ID and instances differ only
        /// in their matrices.
        /// </summary>
        public override Guid BaseTessellationGuid =>
            GraphicItemHost.GeometryTypeToBaseTessellationIDMap[typeof(SphereHost)];

        internal override void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol,
            int maxGridLines)
        {
            // The base mesh is a radius-1 sphere at the origin, so an instance matrix that scales
            // by the radius reproduces any sphere.
            using (var center = Point.by_coordinates(0, 0, 0))
            {
                using (var sphere = Sphere.by_center_point_radius(center, 1))
                {
                    using (var host = new SphereHost(sphere))
                    {
                        // Vertex counts can only be read through IRenderPackage, so a package
                        // lacking it gets no base mesh.
                        if (package is IRenderPackage renderPackage)
                        {
                            var start = renderPackage.MeshVertexCount;
                            host.TessellateImpl(renderPackage, scaleFactor, tol, maxGridLines);
                            // The range is inclusive: with 100 vertices before and 580 after,
                            // vertices 100 through 579 get the GUID.
                            var stop = renderPackage.MeshVertexCount - 1;
                            package.AddInstanceGuidForMeshVertexRange(start, stop, BaseTessellationGuid);
                        }
                    }
                }
            }
        }

        internal override void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey)
        {
            using (var coordSystem = _sphere.context_coordinate_system())
            using (var center = _sphere.center_point())
            {
                var radius = (float) Radius;
                var scaleFact = (float) scaleFactor;
                // The radius is passed for all three axes, which scales the unit base mesh
                // uniformly; the sphere's own coordinate system and center place it.
                var transformations = GenerateScaledHelixInstanceMatrix(coordSystem, center, (float) scaleFactor, radius,
                    radius, radius);
                package.AddInstanceMatrix(transformations, BaseTessellationGuid);
            }
        }

        public override string ToJson(double scaleFactor)
        {
            using (var center = _sphere.center_point())
            using (var radiusCs = _sphere.context_coordinate_system())
            using (var axis = radiusCs.x_axis())
            using (var axis2 = radiusCs.z_axis())
            {
                // Normalizing and then scaling makes the x axis exactly one radius long, so radius
                // 2.5 gives a vector of length 2.5 and the radius field carries both size and a
                // reference direction.
                axis.normalize();
                axis2.normalize();
                axis.scale(_sphere.radius());
                var json = new JObject
                {
                    ["$typeid"] = SolidTypeid,
                    ["surface"] = new JObject
                    {
                        ["$typeid"] = SphereTypeid,
                        ["center"] = PointHost.ToPrim(center, scaleFactor).ToJSON(),
                        ["radius"] = VectorHost.ToPrim(axis, scaleFactor).ToJSON(),
                        ["axis"] = VectorHost.ToPrim(axis2, 1).ToJSON(),
                        ["uRange"] = new ParamRange(ParamRange.RangeType.UnclosedRange, 0, 2 * Math.PI).ToJSON(),
                        ["vRange"] = new ParamRange(ParamRange.RangeType.UnclosedRange, -1.5707963267948966,
                            1.5707963267948966).ToJSON()
                    }
                };
                return json.ToString(Formatting.None);
            }
        }

        internal static Sphere FromJsonSphere(JToken token, double scaleFactor)
        {
            var jSphere = token["surface"];
            using (var center = PointHost.FromJsonPoint(jSphere["center"], scaleFactor))
            using (var r = VectorHost.FromJsonImp(jSphere["radius"], scaleFactor))
            using (var axis = VectorHost.FromJsonImp(jSphere["axis"], 1))
            {
                // The sphere is built at the origin with radius |r| and then moved by the
                // transform of a frame centered at the saved center, with its x direction along r.
                var s = Sphere.by_center_point_radius(Point.by_coordinates(0, 0),
                    r.length());
                // y completes the frame from the saved axis: axis (0,0,1) and r (2,0,0) give r̂
                // (1,0,0) and y (0,1,0).
                var y = axis.cross(r.normalized());
                var cs = CoordinateSystem.by_origin_vectors(center, r, y);
                s.transform(cs.asm_transform());
                // y and cs are created inside the using block rather than by it, so they are
                // disposed by hand; s is returned to the caller undisposed.
                y.Dispose();
                cs.Dispose();
                return s;
            }
        }
    }
}
