/*
 * Hosts a native EllipseArc as an IEllipseArcEntity, exposing its geometric properties and
 * serializing it to JSON through a geometry-primitives Ellipse. ToPrim gathers the center, normal,
 * major axis, axis-length ratio and parameter range from the native arc. ToJson then formats that
 * primitive as compact JSON.
 */
using Autodesk.DesignScript.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using PBG = Autodesk.GeometryPrimitives.Dynamo.Geometry;

namespace Autodesk.LibG
{
    public class EllipseArcHost : CurveHost, Autodesk.DesignScript.Interfaces.IEllipseArcEntity
    {
        protected EllipseArc _EllipseArc;

        public EllipseArcHost(EllipseArc EllipseArc) : base(EllipseArc)
        {
            _EllipseArc = EllipseArc;
        }


        /// <summary>
        /// Builds an EllipseArcHost directly from the cast clone; the clone and its Geometry view
        /// are disposed on exit.
        /// </summary>
        public override IGeometryEntity Clone()
        {
            using (var g = _EllipseArc.clone())
            using (var gg = Geometry.cast(g))
            return new EllipseArcHost(LibG.EllipseArc.cast(gg));
        }

        /// <summary>
        /// Each read wraps a fresh native query result in a new host object.
        /// </summary>
        public Autodesk.DesignScript.Interfaces.IPointEntity CenterPoint => new PointHost(_EllipseArc.center_point());

        public double StartAngle => _EllipseArc.start_angle();

        public double SweepAngle => _EllipseArc.sweep_angle();

        public Autodesk.DesignScript.Interfaces.IVectorEntity MajorAxis => new VectorHost(_EllipseArc.major_axis());

        public Autodesk.DesignScript.Interfaces.IVectorEntity MinorAxis => new VectorHost(_EllipseArc.minor_axis());

        public Autodesk.DesignScript.Interfaces.IPlaneEntity Plane => new PlaneHost(_EllipseArc.base_plane());

        public override string ToJson(double scaleFactor)
        {
            var ell = ToPrim(_EllipseArc, scaleFactor);
            return ell.ToJSON(true).ToString(Formatting.None);
        }

        /// <summary>
        /// The native center, normal and axis objects are disposed when the using blocks exit,
        /// after their values have been turned into primitives.
        /// </summary>
        internal static Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse ToPrim(EllipseArc ellipseArc, double scaleFactor)
        {
            using (var center = ellipseArc.center_point())
            using (var n = ellipseArc.normal())
            using (var majorAxis = ellipseArc.major_axis())
            using (var minorAxis = ellipseArc.minor_axis())
            {
                // RadiusRatio divides two lengths, so scaleFactor cancels out: major length 4 and
                // minor length 2 give 0.5. The range comes from the native arc's range bounds as a
                // Param range.
                var ell = new PBG.Ellipse
                {
                    Center = PointHost.ToPrim(center, scaleFactor),
                    Normal = VectorHost.ToPrim(n, scaleFactor),
                    MajorRadius = VectorHost.ToPrim(majorAxis, scaleFactor),
                    RadiusRatio = minorAxis.length() / majorAxis.length(),
                    Range = new PBG.ParamRange(PBG.ParamRange.RangeType.Param,
                                               ellipseArc.asm_range_low(),
                                               ellipseArc.asm_range_high())
                };

                return ell;
            }
        }
    }
}
