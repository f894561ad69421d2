/*
 * Builds B-spline curves and surfaces from control points and checks degree, knots, evaluation
 * against hand-worked values, JSON round trips at scale 10, and tessellation. Near comes from
 * GeometryHostsTests through the static import. The triangle recorder is taken from
 * SolidsSurfacesPanelsTests.
 */
using System;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;
using static GeometryHostsTests;

// NURBS curves and surfaces through 014's hosts, over 010's wrappers, on the kernel stand-in libLibG.so.
public class NurbsHostsTests
{
    /// <summary>
    /// Turns coordinate tuples into a kernel PointList by way of PointHost.
    /// </summary>
    private static PointList Points(params (double, double, double)[] xyz) =>
        PointHost.PointListFromIPointEntityArray(Array.ConvertAll(xyz, p => (IPointEntity)PointHost.ByXYZ(p.Item1, p.Item2, p.Item3)));

    [Fact]
    public void NurbsCurvesEvaluateAndReadBackFromJson()
    {
        // Four control points at degree 3 make a single clamped span, hence the knots
        // 0,0,0,0,1,1,1,1.
        var curve = new NurbsCurveHost(BSplineCurve.by_control_points(Points((0, 0, 0), (1, 2, 0), (2, -2, 0), (3, 0, 0)), 3));
        Assert.Equal(3, curve.Degree);
        Assert.False(curve.IsRational);
        Assert.Equal(new double[] { 0, 0, 0, 0, 1, 1, 1, 1 }, curve.Knots());
        Near(3, 0, 0, curve.EndPoint);
        // At t = 0.5 the Bernstein weights are 1/8, 3/8, 3/8, 1/8: x = (0+3+6+3)/8 = 1.5 and y =
        // (0+6−6+0)/8 = 0.
        Near(1.5, 0, 0, curve.PointAtParameter(0.5));
        var tangent = curve.TangentAtParameter(0.5);
        // The derivative is 3(1,2)/4 + 3(1,−4)/2 + 3(1,2)/4 = (3,−3), which normalises to (√½,
        // −√½).
        Assert.Equal(Math.Sqrt(0.5), tangent.X, 6);
        Assert.Equal(-Math.Sqrt(0.5), tangent.Y, 6);

        // A quadratic with middle weight √½ traces exactly a quarter of the unit circle from
        // (1,0,0) to (0,1,0), so its midpoint is (√½, √½) and its length is π/2.
        var quarter = new NurbsCurveHost(BSplineCurve.by_control_points_weights_knots(
            Points((1, 0, 0), (1, 1, 0), (0, 1, 0)), new DoubleList { 1, Math.Sqrt(0.5), 1 }, new DoubleList { 0, 0, 0, 1, 1, 1 }, 2));
        Assert.True(quarter.IsRational);
        Near(Math.Sqrt(0.5), Math.Sqrt(0.5), 0, quarter.PointAtParameter(0.5));
        Assert.Equal(Math.PI / 2, quarter.Length, 5);
        var back = Assert.IsType<NurbsCurveHost>(GeometryHost.WrapAsEntity(NurbsCurveHost.FromJsonBCurve(JToken.Parse(quarter.ToJson(10)), 10)));
        Assert.Equal(quarter.Weights(), back.Weights());
        Near(Math.Sqrt(0.5), Math.Sqrt(0.5), 0, back.PointAtParameter(0.5));

        // Degree 3 needs at least four control points, so two points fail with the kernel's
        // message.
        var e = Assert.Throws<ApplicationException>(() => BSplineCurve.by_control_points(Points((0, 0, 0), (1, 1, 0)), 3));
        Assert.Contains("at least 4 control points", e.Message);
    }

    [Fact]
    public void NurbsSurfacesEvaluateAndReadBackFromJson()
    {
        // The six points form a 3 by 2 net, with x stepping 0, 1, 2 across the rows, y being 0 or
        // 1, and the middle row raised to z = 1.
        var surface = new NurbsSurfaceHost(BSplineSurface.by_control_points(Points((0, 0, 0), (0, 1, 0), (1, 0, 1), (1, 1, 1), (2, 0, 0), (2, 1, 0)), 3, 2, 2, 1));
        Assert.Equal(2, surface.DegreeU);
        Assert.Equal(2, surface.NumControlPointsV);
        Near(1, 1, 1, surface.ControlPoints()[1][1]);
        Assert.Equal(new double[] { 0, 0, 1, 1 }, surface.VKnots());
        // At u = 0.25 the quadratic weights are 0.5625, 0.375 and 0.0625: x = 0.375 + 0.125 = 0.5
        // and z = 0.375, while y is linear in v, giving 0.5.
        Near(0.5, 0.5, 0.375, new PointHost(surface.Surface.point_at_parameter(0.25, 0.5)));
        var normal = surface.Surface.normal_at_parameter(0.25, 0.5);
        // S_u = (2,0,1) and S_v = (0,1,0), so S_u × S_v = (−1,0,2), normalised to (−1/√5, 0,
        // 2/√5).
        Assert.Equal(-1 / Math.Sqrt(5), normal.x(), 6);
        Assert.Equal(2 / Math.Sqrt(5), normal.z(), 6);

        var back = Assert.IsType<NurbsSurfaceHost>(GeometryHost.WrapAsEntity(NurbsSurfaceHost.FromJsonBSurface(JToken.Parse(surface.ToJson(10)), 10)));
        Assert.Equal(3, back.NumControlPointsU);
        Near(0.5, 0.5, 0.375, new PointHost(back.Surface.point_at_parameter(0.25, 0.5)));
    }

    [Fact]
    public void NurbsSurfaceTessellatesIntoTrianglesOnTheSurface()
    {
        // x runs as 2u and y as v over the control net from (0, 0) to (2, 1).
        var surface = new NurbsSurfaceHost(BSplineSurface.by_control_points(Points((0, 0, 0), (0, 1, 0), (1, 0, 1), (1, 1, 1), (2, 0, 0), (2, 1, 0)), 3, 2, 2, 1));
        var package = new SolidsSurfacesPanelsTests.TrianglePackage();
        surface.Tessellate(package, new TessellationParameters { ScaleFactor = 10 });
        // Vertices come in whole triangles.
        Assert.True(package.MeshVertexCount > 0 && package.MeshVertexCount % 3 == 0);
        foreach (var v in package.Vertices)
            Near(v[0] / 10, v[1] / 10, v[2] / 10, new PointHost(surface.Surface.point_at_parameter(v[0] / 20, v[1] / 10)));
        // The triangles reach both u ends: x spans 0 to 2, scaled to 20.
        Assert.Equal((0.0, 20.0), (package.Vertices.Min(v => v[0]), package.Vertices.Max(v => v[0])));
    }
}
