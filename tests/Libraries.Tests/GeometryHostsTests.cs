/*
 * Exercises the geometry hosts end to end: points and vectors built with P and V feed arithmetic,
 * planes, curves, bounding boxes, render packages and JSON round trips, and results are read back
 * through the IPointEntity and IVectorEntity interfaces. The two Near overloads compare
 * coordinates to six decimal places, and other test classes reuse them. HalfCircleArc gives one
 * known arc to the curve, bounding-box and JSON tests. RenderPackage records what Tessellate,
 * AddBaseTessellation and AddInstance emit, so the tests can check scaled vertices, strip counts,
 * line ranges and instance matrices.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;

// The geometry library's jobs through 014's hosts, over 010's wrappers, on the kernel stand-in libLibG.so.
public class GeometryHostsTests
{
    /// <summary>
    /// Returns the host; tests that call a factory on the wrapped type pass its .Point.
    /// </summary>
    private static PointHost P(double x, double y, double z) => PointHost.ByXYZ(x, y, z);
    /// <summary>
    /// Wraps a freshly built kernel vector directly, so .Vector gives the raw vector back for
    /// factory calls.
    /// </summary>
    private static VectorHost V(double x, double y, double z) => new VectorHost(Vector.by_coordinates(x, y, z));

    /// <summary>
    /// Assert.Equal with precision 6 rounds both values to six decimals, so 1e-7 of drift passes
    /// and 1e-5 fails; SolidsSurfacesPanelsTests and NurbsHostsTests call these overloads too.
    /// </summary>
    internal static void Near(double x, double y, double z, IPointEntity p)
    {
        Assert.Equal(x, p.X, 6);
        Assert.Equal(y, p.Y, 6);
        Assert.Equal(z, p.Z, 6);
    }

    internal static void Near(double x, double y, double z, IVectorEntity v)
    {
        Assert.Equal(x, v.X, 6);
        Assert.Equal(y, v.Y, 6);
        Assert.Equal(z, v.Z, 6);
    }

    /// <summary>
    /// Through (1,0,0), (0,1,0) and (-1,0,0) this is the upper half of the unit circle about the
    /// origin: radius 1, sweep 180, length π.
    /// </summary>
    private static ArcHost HalfCircleArc() => new ArcHost(Arc.by_three_points(P(1, 0, 0).Point, P(0, 1, 0).Point, P(-1, 0, 0).Point));

    [Fact]
    public void PointsVectorsPlanesAndCoordinateSystems()
    {
        var p = P(1, 2, 3);
        var v = V(3, 4, 0);
        // (1,2,3) + (3,4,0) = (4,6,3), and minus gives (-2,-2,3).
        Near(4, 6, 3, p.Add(v));
        Near(-2, -2, 3, p.Subtract(v));
        Assert.Equal(5, v.Length, 6);
        Near(0.6, 0.8, 0, v.Normalized());
        // x × (3,4,0) = (0·0 − 0·4, 0·3 − 1·0, 1·4 − 0·3) = (0,0,4).
        Near(0, 0, 4, V(1, 0, 0).Cross(v));
        Assert.Equal(3, V(1, 0, 0).Dot(v), 6);
        Assert.Equal(90, V(1, 0, 0).AngleBetween(V(0, 1, 0)), 6);
        // Going from +x to −y counter-clockwise about +z is three quarter turns, so the angle is
        // 270, not 90.
        Assert.Equal(270, V(1, 0, 0).AngleAboutAxis(V(0, -1, 0), V(0, 0, 1)), 6);
        // A 90 degree turn about z maps (x,y) to (−y,x): (3,4,0) becomes (−4,3,0).
        Near(-4, 3, 0, v.Rotate(V(0, 0, 1), 90));
        Near(6, 8, 0, v.Scale(2));
        // The per-axis scale multiplies each component on its own: (3·1, 4·2, 0·3).
        Near(3, 8, 0, v.Scale(1, 2, 3));

        // The normal is given as (0,0,2) and read back as (0,0,1), so the plane stores it unit
        // length; y = normal × x = z × y = (−1,0,0).
        var plane = new PlaneHost(Plane.by_origin_normal_x_axis(P(0, 0, 5).Point, V(0, 0, 2).Vector, V(0, 1, 0).Vector));
        Near(0, 0, 1, plane.Normal);
        Near(-1, 0, 0, plane.YAxis);
        // The offset moves the origin along the unit normal: z 5 + 2 = 7.
        Near(0, 0, 7, plane.Offset(2).Origin);
        Near(0, 1, 0, V(1, 0, 0).Rotate(plane, 90));
        // In the plane's coordinate system local x is world (0,1,0), so transforming (1,0,0) gives
        // the plane's x axis.
        Near(0, 1, 0, V(1, 0, 0).Transform(plane.ToCoordinateSystem()));
    }

    [Fact]
    public void VectorTransformRotateAndScaleLeaveTheVectorAsItWas()
    {
        var v = V(1, 2, 3);
        // Axes x = (0,1,0) and y = (−1,0,0) at origin (5,5,5); the z axis is x × y = (0,0,1).
        var cs = new CoordinateSystemHost(CoordinateSystem.by_origin_vectors(P(5, 5, 5).Point, V(0, 1, 0).Vector, V(-1, 0, 0).Vector));

        // (1,2,3) maps to 1·(0,1,0) + 2·(−1,0,0) + 3·(0,0,1) = (−2,1,3); the origin (5,5,5) is not
        // added, so vectors ignore translation.
        Near(-2, 1, 3, v.Transform(cs));
        // The results of the rotation and the scale are dropped on purpose: the check below shows
        // each returns a new vector and leaves v unchanged.
        v.Rotate(V(0, 0, 1), 45);
        v.Scale(3);

        Near(1, 2, 3, v);
    }

    [Fact]
    public void Curves()
    {
        var line = LineHost.ByStartPointEndPoint(P(0, 0, 0), P(3, 4, 0));
        Assert.Equal(5, line.Length, 6);
        // Line parameters run 0 to 1 along the line, so 0.5 is the midpoint of (0,0,0)–(3,4,0);
        // the tangent is the unit direction (3/5, 4/5, 0).
        Near(1.5, 2, 0, line.PointAtParameter(0.5));
        Near(0.6, 0.8, 0, line.TangentAtParameter(0.5));
        Near(3, 4, 0, line.Reverse().StartPoint);

        var arc = HalfCircleArc();
        Near(0, 0, 0, arc.CenterPoint);
        Assert.Equal(1, arc.Radius, 6);
        Assert.Equal(180, arc.SweepAngle, 6);
        Assert.Equal(Math.PI, arc.Length, 6);
        // The arc runs counter-clockwise from (1,0,0), so mid-parameter is its top and the tangent
        // there points along −x.
        Near(0, 1, 0, arc.PointAtParameter(0.5));
        Near(-1, 0, 0, arc.TangentAtParameter(0.5));
        var reversed = arc.Reverse();
        // Reverse keeps the arc type and swaps the ends; the next check shows the original arc
        // still starts at (1,0,0).
        Assert.IsType<ArcHost>(reversed);
        Near(-1, 0, 0, reversed.StartPoint);
        Near(1, 0, 0, arc.StartPoint);

        var circle = new CircleHost(Circle.by_center_point_radius(P(1, 1, 0).Point, 2));
        // Circumference 2π · 2 = 4π.
        Assert.Equal(4 * Math.PI, circle.Length, 6);
        Assert.True(circle.IsClosed);
        // A quarter of the parameter range is a quarter turn round the circle, landing at centre
        // (1,1,0) plus 2 in y.
        Near(1, 3, 0, circle.PointAtParameter(0.25));

        var points = new IPointEntity[] { P(0, 0, 0), P(2, 0, 0), P(2, 1, 0) };
        var polyCurve = new PolyCurveHost(PolyCurve.by_points(PointHost.PointListFromIPointEntityArray(points)));
        // Three points give two segments of lengths 2 and 1, so the length is 3.
        Assert.Equal(2, polyCurve.NumberOfCurves);
        Assert.Equal(3, polyCurve.Length, 6);
        // Parameters follow arc length over the whole curve: 0.5 is 1.5 of 3 units, inside the
        // first segment.
        Near(1.5, 0, 0, polyCurve.PointAtParameter(0.5));
        // 0.9 is 2.7 units along, on the second segment, which runs along +y.
        Near(0, 1, 0, polyCurve.TangentAtParameter(0.9));
        Assert.Equal(3, polyCurve.Points.Length);
        Near(2, 1, 0, polyCurve.Reverse().StartPoint);
    }

    [Fact]
    public void ArcThroughCollinearPointsThrowsWhatTheKernelRaises()
    {
        // No circle passes through collinear points; the kernel's error arrives as an
        // ApplicationException carrying its message.
        var e = Assert.Throws<ApplicationException>(() => Arc.by_three_points(P(0, 0, 0).Point, P(1, 1, 1).Point, P(2, 2, 2).Point));
        Assert.Contains("collinear", e.Message);
    }

    [Fact]
    public void BoundingBoxesOfPointsAndOfACurve()
    {
        var points = new IGeometryEntity[] { P(0, 0, 0), P(1, 5, -2), P(3, 1, 1) };
        // The box takes the per-axis minimum and maximum of the three points: min (0,0,−2), max
        // (3,5,1).
        var box = new BoundingBoxHost(BoundingBox.by_geometry(GeometryHost.GeometryListFromIGeometryEntityArray(points)));
        Near(0, 0, -2, box.MinPoint);
        Near(3, 5, 1, box.MaxPoint);
        Assert.True(box.Contains(P(1, 1, 0)));
        Assert.False(box.Contains(P(4, 1, 0)));

        // The arc's box is tight to the curve: x from −1 to 1 and y from 0 to 1, so (0,−0.5,0)
        // lies outside.
        var ofArc = new BoundingBoxHost(BoundingBox.by_geometry(GeometryHost.GeometryFromIGeometryEntity(HalfCircleArc())));
        Near(-1, 0, 0, ofArc.MinPoint);
        Near(1, 1, 0, ofArc.MaxPoint);
        Assert.False(ofArc.Contains(P(0, -0.5, 0)));
    }

    // Plays the renderer's part: keeps what a graphic item adds, and the base tessellations' line ranges and instances.
    internal sealed class RenderPackage : IRenderPackage, IInstancingRenderPackage
    {
        public readonly List<double[]> Points = new List<double[]>();
        public readonly List<double[]> Lines = new List<double[]>();
        /// <summary>
        /// One entry for each line strip, holding the vertex count passed for that strip.
        /// </summary>
        public readonly List<int> Counts = new List<int>();
        public int LineVertexCount => Lines.Count;
        public int MeshVertexCount => 0;
        public void AddPointVertex(double x, double y, double z) => Points.Add(new[] { x, y, z });
        public void AddPointVertexColor(byte red, byte green, byte blue, byte alpha) { }
        public void AddLineStripVertex(double x, double y, double z) => Lines.Add(new[] { x, y, z });
        public void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha) { }
        public void AddLineStripVertexCount(int n) => Counts.Add(n);
        /// <summary>
        /// Throws so that any triangle output from a point or curve fails the test.
        /// </summary>
        public void AddTriangleVertex(double x, double y, double z) => throw new InvalidOperationException("no triangles expected");
        public void AddTriangleVertexNormal(double x, double y, double z) { }
        public void AddTriangleVertexUV(double u, double v) { }
        public void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha) { }
        /// <summary>
        /// Kept exactly as passed: start index, end index and the base tessellation's id.
        /// </summary>
        public readonly List<(int, int, Guid)> LineRanges = new List<(int, int, Guid)>();
        public readonly List<(float[], Guid)> Instances = new List<(float[], Guid)>();
        public void AddInstanceGuidForLineVertexRange(int startIndex, int endIndex, Guid id) => LineRanges.Add((startIndex, endIndex, id));
        public void AddInstanceGuidForMeshVertexRange(int startIndex, int endIndex, Guid id) => throw new InvalidOperationException("no triangles expected");
        public void AddInstanceMatrix(float[] matrix, Guid id) => Instances.Add((matrix, id));
    }

    [Fact]
    public void PointLineAndCircleFillARenderPackage()
    {
        // ScaleFactor multiplies every emitted coordinate: the point (1,2,3) arrives as
        // (10,20,30).
        var parameters = new TessellationParameters { Tolerance = 0.01, ScaleFactor = 10 };

        var point = new RenderPackage();
        P(1, 2, 3).Tessellate(point, parameters);
        Assert.Equal(new[] { 10.0, 20, 30 }, Assert.Single(point.Points));

        var line = new RenderPackage();
        LineHost.ByStartPointEndPoint(P(0, 0, 0), P(1, 1, 0)).Tessellate(line, parameters);
        // A line is one strip of its two scaled end points, so its count is 2.
        Assert.Equal(new[] { new[] { 0.0, 0, 0 }, new[] { 10.0, 10, 0 } }, line.Lines);
        Assert.Equal(new[] { 2 }, line.Counts);

        var circle = new RenderPackage();
        new CircleHost(Circle.by_center_point_radius(P(0, 0, 0).Point, 1)).Tessellate(circle, parameters);
        // A circle is a single closed strip: one count equal to all vertices, its last vertex
        // equal to the first within 1e-9, and every vertex at scaled radius 10.
        Assert.Equal(circle.Lines.Count, Assert.Single(circle.Counts));
        Assert.True(circle.Lines.Count > 8);
        Assert.Equal(circle.Lines[0], circle.Lines[^1], new NearComparer());
        Assert.All(circle.Lines, v => Assert.Equal(10, Math.Sqrt(v[0] * v[0] + v[1] * v[1]), 6));
    }

    [Fact]
    public void ACircleIsDrawnAsAnInstanceOfTheUnitCircle()
    {
        var parameters = new TessellationParameters { Tolerance = 0.01, ScaleFactor = 10 };
        var circle = new CircleHost(Circle.by_center_point_radius(P(1, 2, 3).Point, 2));
        var package = new RenderPackage();
        // The base tessellation is a unit circle at the origin in z = 0, scaled by 10; AddInstance
        // then places it with a matrix tagged by the same Guid.
        Assert.True(circle.InstanceInfoAvailable);
        circle.AddBaseTessellation(package, parameters);
        circle.AddInstance(package, parameters, "circle");

        Assert.True(package.Lines.Count > 8);
        // The range is inclusive, from vertex 0 to the last vertex.
        Assert.Equal((0, package.Lines.Count - 1, circle.BaseTessellationGuid), Assert.Single(package.LineRanges));
        Assert.All(package.Lines, v => Assert.Equal((10, 0), (Math.Round(Math.Sqrt(v[0] * v[0] + v[1] * v[1]), 6), v[2])));
        // The translation sits at entries 12 to 14: the centre (1,2,3) times the scale factor 10.
        var (matrix, id) = Assert.Single(package.Instances);
        Assert.Equal(circle.BaseTessellationGuid, id);
        // The unit circle's x and y scaled by the radius, its normal kept, moved to the centre times the scale factor.
        Assert.Equal(new float[] { 2, 0, 0, 0, 0, 2, 0, 0, 0, 0, 1, 0, 10, 20, 30, 1 }, matrix);
    }

    internal sealed class NearComparer : IEqualityComparer<double[]>
    {
        /// <summary>
        /// The summed absolute difference of the three coordinates must be under 1e-9.
        /// </summary>
        public bool Equals(double[] a, double[] b) => Math.Abs(a[0] - b[0]) + Math.Abs(a[1] - b[1]) + Math.Abs(a[2] - b[2]) < 1e-9;
        /// <summary>
        /// A constant hash sends every comparison on to Equals.
        /// </summary>
        public int GetHashCode(double[] a) => 0;
    }

    [Fact]
    public void JsonWithTypeIdAndScaleReadsBackTheSameGeometry()
    {
        const double scale = 10;
        var point = P(1, 2, 3);
        // ToJson multiplies coordinates by the scale, so y = 2 is written as 20; FromJsonPoint
        // divides by the same scale when reading.
        var json = JObject.Parse(point.ToJson(scale));
        Assert.Equal("autodesk.math:point3d-1.0.0", (string)json["$typeid"]);
        Assert.Equal(20, (double)json["y"]);
        Assert.True(point.IsAlmostEqualTo(new PointHost(PointHost.FromJsonPoint(json, scale))));

        var vector = V(0, 0.5, 1);
        Assert.True(vector.IsAlmostEqualTo(new VectorHost(VectorHost.FromJsonImp(JToken.Parse(vector.ToJson(scale)), scale))));

        var line = LineHost.ByStartPointEndPoint(P(0, 0, 0), P(3, 4, 0));
        json = JObject.Parse(line.ToJson(scale));
        Assert.Equal("autodesk.geometry:line-1.0.0", (string)json["$typeid"]);
        // WrapAsEntity chooses the host type from the kernel geometry it is given, so the result
        // can be used as a curve.
        var lineBack = (ICurveEntity)GeometryHost.WrapAsEntity(LineHost.FromJsonLine(json, scale));
        Near(3, 4, 0, lineBack.EndPoint);

        // The arc's JSON is read by FromJsonCircle, and WrapAsEntity yields an ArcHost with the
        // same start, middle and end.
        var arcBack = GeometryHost.WrapAsEntity(CircleHost.FromJsonCircle(JToken.Parse(HalfCircleArc().ToJson(scale)), scale));
        var arc = Assert.IsType<ArcHost>(arcBack);
        Near(1, 0, 0, arc.StartPoint);
        Near(0, 1, 0, arc.PointAtParameter(0.5));
        Near(-1, 0, 0, arc.EndPoint);

        var circle = new CircleHost(Circle.by_center_point_radius(P(1, 1, 0).Point, 2));
        json = JObject.Parse(circle.ToJson(scale));
        Assert.Equal("autodesk.geometry:circle-1.0.0", (string)json["$typeid"]);
        var circleBack = Assert.IsType<CircleHost>(GeometryHost.WrapAsEntity(CircleHost.FromJsonCircle(json, scale)));
        Near(1, 1, 0, circleBack.CenterPoint);
        Assert.Equal(2, circleBack.Radius, 6);

        // A circle primitive whose range is not an angle reads as no curve.
        json["range"]["type"] = "Param";
        // With the range type set to "Param", FromJsonCircle returns null rather than throwing.
        Assert.Null(CircleHost.FromJsonCircle(json, scale));
    }

    [Fact]
    public void PolyCurveJsonReadsBackItsSegments()
    {
        // The CurveList is disposed at the end of the test; it holds a 2-unit line and a half
        // circle of radius 1 from (2,0,0) to (4,0,0), joined within 0.001.
        using var segments = new CurveList(2) { Line.by_start_point_end_point(P(0, 0, 0).Point, P(2, 0, 0).Point), Arc.by_three_points(P(2, 0, 0).Point, P(3, 1, 0).Point, P(4, 0, 0).Point) };
        var polyCurve = new PolyCurveHost(PolyCurve.by_joined_curves(segments, 0.001));
        var back = new PolyCurveHost(PolyCurveHost.FromJsonCompositeCurve(JToken.Parse(polyCurve.ToJson(10)), 10));
        var curves = back.Curves();
        Assert.Equal(2, curves.Length);
        Near(2, 0, 0, Assert.IsType<LineHost>(curves[0]).EndPoint);
        Near(3, 1, 0, Assert.IsType<ArcHost>(curves[1]).PointAtParameter(0.5));
        // Curve 0 is the line, which ends where the arc begins.
        Near(4, 0, 0, back.CurveAtIndex(0, true).EndPoint);
        // The line's 2 plus the half circle's π.
        Assert.Equal(2 + Math.PI, back.Length, 6);
    }
}
