/*
 * Wraps a LibG cone as a Dynamo cone entity and serializes it as a solid whose surface object
 * holds the center, the start-radius vector, a unit axis, the end radius and the height.
 * FromJsonCone reverses ToJson: it reads the same fields, divides lengths by the scale factor and
 * rebuilds the cone from a coordinate system at the start point.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using HG = Autodesk.LibG;
using GP = Autodesk.GeometryPrimitives.Dynamo;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG
{
    public class ConeHost : SolidHost, IConeEntity
    {
        private Cone _cone;
        internal const string ConeTypeid = @"dynamo.geometry:cone-1.0.0";

        public ConeHost(Cone c) : base(c)
        {
            this._cone = c;
        }

        public override IGeometryEntity Clone()
        {
            using (var transformableItem = _cone.clone())
            using (var clonedGeometry = Geometry.cast(transformableItem))
                return new ConeHost(Cone.cast(clonedGeometry));
        }

        #region IConeEntity

        public IPointEntity EndPoint => new PointHost(this._cone.end_point());
        public double EndRadius => this._cone.end_radius();

        public double Height => this._cone.height();
        public double RadiusRatio => this._cone.radius_ratio();

        public IPointEntity StartPoint => new PointHost(this._cone.start_point());
        public double StartRadius => this._cone.start_radius();

        #endregion

        public IVectorEntity Axis => new VectorHost(this._cone.axis());

        public override string ToJson(double scaleFactor)
        {
            using (var center = this._cone.start_point())
            using (var startRadiusVector = this._cone.start_radius_vector())
            using (var axis = this._cone.axis())
            {
                // The axis is normalized so only its direction is written, which is why it is
                // converted with scale 1 while lengths use scaleFactor.
                axis.normalize();
                // Height is stored as genCoordScale, and the u and v ranges are written as the
                // fixed values -π/2 to π/2 and 0 to 1.
                var obj = new Newtonsoft.Json.Linq.JObject
                {
                    ["$typeid"] = SolidTypeid,
                    ["surface"] = new Newtonsoft.Json.Linq.JObject
                    {
                        ["$typeid"] = ConeTypeid,
                        ["center"] = PointHost.ToPrim(center, scaleFactor).ToJSON(false),
                        ["startRadius"] = VectorHost.ToPrim(startRadiusVector, scaleFactor).ToJSON(false),
                        ["axis"] = VectorHost.ToPrim(axis, 1).ToJSON(false),
                        ["endRadius"] = _cone.end_radius() * scaleFactor,
                        ["genCoordScale"] = _cone.height() * scaleFactor,
                        ["uRange"] = new GP.Geometry.ParamRange(GP.Geometry.ParamRange.RangeType.Angle, -Math.PI / 2, Math.PI / 2).ToJSON(false),
                        ["vRange"] = new GP.Geometry.ParamRange(GP.Geometry.ParamRange.RangeType.Angle, 0, 1).ToJSON(false)
                    }
                };

                return obj.ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        internal static Cone FromJsonCone(JToken token, double scaleFactor)
        {
            var obj = token["surface"];
            using (var center = PointHost.FromJsonPoint(obj["center"], scaleFactor))
            using (var startRadius = VectorHost.FromJsonImp(obj["startRadius"], scaleFactor))
            using (var axis = VectorHost.FromJsonImp(obj["axis"], 1))
            {
                // Lengths are divided by scaleFactor to undo the export scaling, so scaleFactor
                // must not be zero; with scaleFactor 2, a stored genCoordScale of 10 gives height
                // 5.
                var height = (double)obj["genCoordScale"] / scaleFactor;
                // The axis crossed with the unit start-radius direction gives a third direction,
                // perpendicular to both, for the coordinate system.
                var radiusOrthogonal = axis.cross(startRadius.normalized());
                using (var cs = CoordinateSystem.by_origin_vectors(center, startRadius, radiusOrthogonal))
                {
                    var endRadius = (double)obj["endRadius"] / scaleFactor;
                    // The start radius comes from the length of the start-radius vector, while the
                    // end radius was stored as a plain number.
                    return Cone.by_coordinate_system_height_radii(cs, height, startRadius.length(), endRadius);
                }
            }
        }
    }
}
