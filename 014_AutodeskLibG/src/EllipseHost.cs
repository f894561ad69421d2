/*
 * Wraps a LibG ellipse as a Dynamo geometry entity, exposing its center and axes, cloning it, and
 * converting it to and from the JSON ellipse primitive. For rendering, a unit circle is
 * tessellated under one base GUID, and each ellipse then adds only an instance matrix that
 * stretches that circle by its axis lengths. ToJson goes through ToPrim, and FromJsonEllipse goes
 * through ToLibG, which turns the primitive's parameter range back into either a closed ellipse or
 * an arc.
 */
using Autodesk.GeometryPrimitives.Dynamo.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibGCoreInterface;

namespace Autodesk.LibG
{
    public class EllipseHost: CurveHost, IEllipseEntity
    {
        /// <summary>
        /// Holds the same object passed to the base constructor, so ellipse-specific queries need
        /// no cast.
        /// </summary>
        protected Autodesk.LibG.Ellipse _ellipse;
        public EllipseHost(Autodesk.LibG.Ellipse ell) : base(ell) {
            _ellipse = ell;
        }

        public override IGeometryEntity Clone() {
            // The clone comes back untyped; it is cast to Geometry and then to Ellipse, and the
            // intermediate wrappers are disposed while the new host keeps the final cast.
            using (var tmp = _ellipse.clone()) {
                using (var tmp2 = Autodesk.LibG.Geometry.cast(tmp))
                    return new EllipseHost(Autodesk.LibG.Ellipse.cast(tmp2));
            }

        }

        public IPointEntity CenterPoint {
            get {
                return new PointHost(_ellipse.center_point());
            }
        }

        public IVectorEntity MajorAxis {
            get {
                return new VectorHost(_ellipse.major_axis());
            }
        }

        public IVectorEntity MinorAxis {
            get {
                return new VectorHost(_ellipse.minor_axis());
            }
        }

        #region Impl

        /// <summary>
        /// All circles and ellipses are represenetd by the same generic tessellation.
        /// </summary>
        public override Guid BaseTessellationGuid
        {
            get
            {
                return GraphicItemHost.GeometryTypeToBaseTessellationIDMap[typeof(EllipseHost)];
            }
        }

        public override bool InstanceInfoAvailable {
            get {
                return true;
            }
        }

        internal override void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            // A unit-radius circle in world coordinates is the base shape that every instance
            // matrix later stretches.
            using (var dummyCoordinateSystem = Autodesk.LibG.CoordinateSystem.wcs())
            {
                using (var dummyCircle = Autodesk.LibG.Ellipse.by_coordinate_system_radii(dummyCoordinateSystem, 1.0, 1.0))
                {
                    using (var tmpHost = new EllipseHost(dummyCircle))
                    {
                        var rPak = package as IRenderPackage;
                        // Tessellation writes through IRenderPackage, so a package that isn't one
                        // gets no base geometry and no GUID range.
                        if (rPak != null)
                        {
                            // The count before tessellating marks where the new vertices start.
                            // For example, 10 before and 74 after tags vertices 10 through 73 with
                            // the base GUID.
                            var floorLineVertex = rPak.LineVertexCount;

                            tmpHost.TessellateImpl(rPak, scaleFactor, tol, maxGridLines);

                            package.AddInstanceGuidForLineVertexRange(floorLineVertex, rPak.LineVertexCount - 1, BaseTessellationGuid);
                        }
                    }
                }
            }
        }

        internal override void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey)
        {
            using (var xSys = _ellipse.context_coordinate_system())
            using (var xDir = xSys.x_axis())
            using (var origin = _ellipse.center_point())
            using (var major = _ellipse.major_axis())
            using (var minor = _ellipse.minor_axis())
            {
                    var width = (float)major.length() ;
                    var height = (float)minor.length() ;
                
                var s = (float)scaleFactor;

                // Width is applied along the coordinate system's x axis, so when the major axis
                // doesn't lie along it the two lengths swap. A major axis of length 3 along y with
                // a minor of 2 gives width 2 and height 3.
                if (!major.is_parallel(xDir))
                {
                    var tmp = width;
                    width = height;
                    height = tmp;
                }

                // Passes the center, the scale factor and both lengths, with a third factor of 1,
                // so the unit circle is stretched to this ellipse's size.
                var scaleMatrix = GenerateScaledHelixInstanceMatrix(
                    xSys, origin, s, width, height, 1f);
                package.AddInstanceMatrix(scaleMatrix, BaseTessellationGuid);
            }
        }

        #endregion

        public override string ToJson(double scaleFactor) {
            var poly = ToPrim(_ellipse, scaleFactor);
            return poly.ToJSON(true).ToString(Formatting.None);
        }

        internal static Autodesk.LibG.Curve FromJsonEllipse(JToken token, double scaleFactor)
        {
            return ToLibG(new Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse(token), scaleFactor);
        }

        internal static Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse ToPrim(Autodesk.LibG.Ellipse ellipse, double scaleFactor)
        {
            using (var P = ellipse.center_point())
            using (var N = ellipse.normal())
            using (var major = ellipse.major_axis())
            using (var minor = ellipse.minor_axis())
            {
                // RadiusRatio is minor length over major length, for example 2 / 4 = 0.5. ToLibG
                // multiplies it back onto the major vector's length, and the range keeps the raw
                // curve parameters.
                var d = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse
                {
                    Center = PointHost.ToPrim(P, scaleFactor),
                    Normal = VectorHost.ToPrim(N, scaleFactor),
                    MajorRadius = VectorHost.ToPrim(major, scaleFactor),
                    RadiusRatio = minor.length() / major.length()
                };
                d.Range = new Autodesk.GeometryPrimitives.Dynamo.Geometry.ParamRange(ParamRange.RangeType.Param, ellipse.asm_range_low(), ellipse.asm_range_high());
                return d;
            }
        }

        internal static Autodesk.LibG.Curve ToLibG(Autodesk.GeometryPrimitives.Dynamo.Geometry.Ellipse value, double scaleFactor)
        {
            using (var origin =PointHost.ToLibG(value.Center, scaleFactor))
            using (var upAxis = VectorHost.ToLibG(value.Normal, scaleFactor))
            using (var majorRadius = VectorHost.ToLibG(value.MajorRadius, scaleFactor)) {
                // The major radius vector becomes the plane's x axis, so arc angles are measured
                // from it.
                using (var plane = Autodesk.LibG.Plane.by_origin_normal_x_axis(origin, upAxis, majorRadius)) {
                    // Non-parameter ranges yield null. A span within 1e-10 of 2π builds a closed
                    // ellipse; otherwise an arc is built that starts at Low with sweep High − Low,
                    // both converted to degrees, so Low 0 and High π gives a 180 degree arc. A
                    // span larger than 2π also lands in the closed case, because the difference
                    // goes negative.
                    if (value.Range.Type != ParamRange.RangeType.Param)
                        return null;
                    else if (Constants.TWO_PI - Math.Abs(value.Range.High - value.Range.Low) < 1e-10)
                        return Autodesk.LibG.Ellipse.by_plane_radii(plane, majorRadius.length(), majorRadius.length() * value.RadiusRatio);
                    else
                        return Autodesk.LibG.EllipseArc.by_plane_radii_angles(plane, majorRadius.length(), 
                            majorRadius.length() * value.RadiusRatio,
                            Utility.ConvertRadiusToDegrees(value.Range.Low), Utility.ConvertRadiusToDegrees(value.Range.High - value.Range.Low));
                }
            }
        }
    }
}
