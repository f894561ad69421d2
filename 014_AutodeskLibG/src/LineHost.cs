/*
 * Wraps a native Line as a DesignScript line entity and converts it to and from the primitive Line
 * used for JSON. Factories build the native line from interface points and vectors. Tessellation
 * writes a two-vertex line strip into a render package. ToPrim and ToLibG translate between the
 * native and primitive forms using a scale factor, and the JSON methods pass through them.
 */
using System;
using DesignScript = Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG {
    internal class LineHost : CurveHost, Autodesk.DesignScript.Interfaces.ILineEntity {
        /// <summary>
        /// The same object handed to the CurveHost base, kept typed as Line so line-specific calls
        /// need no cast.
        /// </summary>
        protected Line _line;

        public LineHost(Line l) : base(l) {
            _line = l;
        }

        public Line Line { get => _line; }

        public static LineHost ByStartPointEndPoint(Autodesk.DesignScript.Interfaces.IPointEntity start,
            Autodesk.DesignScript.Interfaces.IPointEntity end) {
            return new LineHost(Autodesk.LibG.Line.by_start_point_end_point(PointHost.WrapAsEntity(start), PointHost.WrapAsEntity(end)));
        }

        public static LineHost ByStartPointDirectionLength(
            Autodesk.DesignScript.Interfaces.IPointEntity start,
            Autodesk.DesignScript.Interfaces.IVectorEntity direction,
            double length) {
            return new LineHost(Autodesk.LibG.Line.by_start_point_direction_length(PointHost.WrapAsEntity(start), VectorHost.FromEntity(direction), length));
        }


        /// <summary>
        /// Expects a LineHost: for any other implementation the as cast gives null, and reading
        /// Line then throws.
        /// </summary>
        public static Line LineFromILineEntity(Autodesk.DesignScript.Interfaces.ILineEntity le) {
            return (le as LineHost).Line;
        }


        public override Autodesk.DesignScript.Interfaces.IGeometryEntity Clone() {
            using (var ti = _line.clone()) {
                using (Autodesk.LibG.Geometry g = Autodesk.LibG.Geometry.cast(ti)) {
                    return new LineHost(Autodesk.LibG.Line.cast(g));
                }
            }
        }

        /// <summary>
        /// Changes the wrapped line in place, so Direction, tessellation and JSON read afterwards
        /// all see the new endpoints.
        /// </summary>
        public void UpdateEndPoints(Autodesk.DesignScript.Interfaces.IPointEntity start,
            Autodesk.DesignScript.Interfaces.IPointEntity end) {
            _line.update_with_start_point_end_point(PointHost.WrapAsEntity(start), PointHost.WrapAsEntity(end));
        }

        public Autodesk.DesignScript.Interfaces.IVectorEntity Direction {
            get { return new VectorHost(_line.direction()); }
        }

        protected override void TessellateImpl(Autodesk.DesignScript.Interfaces.IRenderPackage package, double scaleFactor, double tol, int maxGridLines) {
            var s = _line.start_point();
            var e = _line.end_point();
            // Coordinates are multiplied by scaleFactor, so start (1,0,0) with factor 2 becomes
            // (2,0,0). Colors are read four values per step, one vertex color each, so a list of 8
            // values adds two colors.
            using (var colors = _graphicItem.line_strip_colors()) {
                package.AddLineStripVertex(s.x() * scaleFactor, s.y() * scaleFactor, s.z() * scaleFactor);
                package.AddLineStripVertex(e.x() * scaleFactor, e.y() * scaleFactor, e.z() * scaleFactor);
                for (int ii = 0; ii < colors.Count; ii += 4) {
                    package.AddLineStripVertexColor(colors[ii], colors[ii + 1], colors[ii + 2], colors[ii + 3]);
                }
            }
            package.AddLineStripVertexCount(2);
        }

        /// <summary>
        /// The primitive is serialized compactly, without indentation, via Formatting.None.
        /// </summary>
        public override string ToJson(double scaleFactor) {
            var l = LineHost.ToPrim(_line, scaleFactor);
            return l.ToJSON(true).ToString(Newtonsoft.Json.Formatting.None);
        }

        internal static Autodesk.LibG.Line FromJsonLine(Newtonsoft.Json.Linq.JToken token, double scaleFactor) {
            var l = new Autodesk.GeometryPrimitives.Dynamo.Geometry.Line(token);
            return LineHost.ToLibG(l, scaleFactor);
        }


        internal static GeometryPrimitives.Dynamo.Geometry.Line ToPrim(Line line, double scaleFactor) {
            using (var start = line.start_point()) {
                // Position comes from the start point and Direction from the native direction
                // vector. The parameter range is copied from the native range bounds.
                using (var direction = line.direction()) {
                    var result = new GeometryPrimitives.Dynamo.Geometry.Line {
                        Position = PointHost.ToPrim(start, scaleFactor),
                        Direction = VectorHost.ToPrim(direction, scaleFactor),
                        Range = new GeometryPrimitives.Dynamo.Geometry.ParamRange(GeometryPrimitives.Dynamo.Geometry.ParamRange.RangeType.Param, line.asm_range_low(), line.asm_range_high())
                    };
                    return result;
                }
            }
        }

        internal static Autodesk.LibG.Line ToLibG(GeometryPrimitives.Dynamo.Geometry.Line value, double scaleFactor) {
            using (var pt = PointHost.ToLibG(value.Position, scaleFactor)) {
                using (var v = VectorHost.ToLibG(value.Direction, scaleFactor)) {
                    // The Range is not read here. The line length is taken from the converted
                    // direction vector's length, so a direction of (3,4,0) gives a line of length
                    // 5 starting at Position.
                    return Line.by_start_point_direction_length(pt, v, v.length());
                }
            }
        }
    }
}
