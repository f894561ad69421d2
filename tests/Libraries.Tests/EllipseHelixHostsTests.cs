/*
 * Builds curves through the LibG factories, wraps them in host classes and checks their properties
 * against values worked by hand. It also round-trips ellipses and arcs through their JSON and
 * FromJsonEllipse, and tessellates an ellipse into a render package. Near and NearComparer come
 * from GeometryHostsTests.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;
using static GeometryHostsTests;

// Ellipses, elliptical arcs and helices through 014's hosts, over 010's wrappers, on the kernel stand-in libLibG.so.
public class EllipseHelixHostsTests
{
    [Fact]
    public void EllipsesAndEllipseArcsAndTheirJsonReadBack()
    {
        // The plane has its origin at (1,1,0), its normal along z and its x axis along y. So major
        // radius 3 gives a MajorAxis of (0,3,0), and the minor axis lies along z × y = −x, giving
        // (−2,0,0). At parameter 0.25, a quarter turn, the point is the centre plus the minor
        // axis, (−1,1,0). The length is the perimeter of a 3-by-2 ellipse.
        using var plane = Plane.by_origin_normal_x_axis(Point.by_coordinates(1, 1, 0), Vector.by_coordinates(0, 0, 1), Vector.by_coordinates(0, 1, 0));
        var ellipse = new EllipseHost(Ellipse.by_plane_radii(plane, 3, 2));
        Near(1, 1, 0, ellipse.CenterPoint);
        Near(0, 3, 0, ellipse.MajorAxis);
        Near(-2, 0, 0, ellipse.MinorAxis);
        Near(-1, 1, 0, ellipse.PointAtParameter(0.25));
        Assert.Equal(15.8654395, ellipse.Length, 5);

        // The arc starts at 90° and sweeps 180°, so it is half the ellipse's length. Parameter 0.5
        // is at 180°, the centre minus the major axis: (1,−2,0). It runs from the centre plus the
        // minor axis, (−1,1,0), to the centre minus it, (3,1,0).
        var arc = new EllipseArcHost(EllipseArc.by_plane_radii_angles(plane, 3, 2, 90, 180));
        Near(0, 0, 1, arc.Plane.Normal);
        Near(0, 3, 0, arc.MajorAxis);
        Assert.Equal(90, arc.StartAngle, 6);
        Assert.Equal(180, arc.SweepAngle, 6);
        Near(1, -2, 0, arc.PointAtParameter(0.5));
        Assert.Equal(15.8654395 / 2, arc.Length, 5);

        var ellipseBack = (EllipseHost)GeometryHost.WrapAsEntity(EllipseHost.FromJsonEllipse(JToken.Parse(ellipse.ToJson(10)), 10));
        // A full ellipse starts at angle 0, the centre plus the major axis: (1,4,0).
        Near(1, 4, 0, ellipseBack.StartPoint);
        Near(-2, 0, 0, ellipseBack.MinorAxis);
        var arcBack = (EllipseArcHost)GeometryHost.WrapAsEntity(EllipseHost.FromJsonEllipse(JToken.Parse(arc.ToJson(10)), 10));
        Near(-1, 1, 0, arcBack.StartPoint);
        Near(3, 1, 0, arcBack.EndPoint);
        Assert.Equal(90, arcBack.StartAngle, 6);

        Assert.Throws<ApplicationException>(() => Ellipse.by_plane_radii(plane, 3, 0));
    }

    [Fact]
    public void HelixByAxis()
    {
        // The axis passes through (0,0,1) along z, and (2,0,0) is 2 from it, giving radius 2.
        // Angle 720° is two turns of pitch 1. So parameter 0.125 is 90° and 0.25 up, (0,2,0.25),
        // and the end is two turns up at (2,0,2). Each turn measures √((2π·2)² + 1²).
        var helix = new HelixHost(Helix.by_axis(Point.by_coordinates(0, 0, 1), Vector.by_coordinates(0, 0, 2), Point.by_coordinates(2, 0, 0), 1, 2));
        Assert.Equal(720, helix.Angle, 6);
        Near(0, 0, 1, helix.AxisPoint);
        Near(0, 0, 1, helix.AxisDirection);
        Assert.Equal(1, helix.Pitch, 6);
        Assert.Equal(2, helix.Radius, 6);
        Near(0, 2, 0.25, helix.PointAtParameter(0.125));
        Near(2, 0, 2, helix.EndPoint);
        Assert.Equal(2 * Math.Sqrt(16 * Math.PI * Math.PI + 1), helix.Length, 6);
    }

    [Fact]
    public void EllipseTessellatesIntoOneClosedStripOnIt()
    {
        // The plane has its origin at (5,0,0) with unrotated axes. So every tessellated vertex
        // must satisfy ((x−5)/3)² + (y/2)² = 1, and the first and last vertices must coincide,
        // closing the strip.
        using var plane = Plane.by_origin_normal_x_axis(Point.by_coordinates(5, 0, 0), Vector.by_coordinates(0, 0, 1), Vector.by_coordinates(1, 0, 0));
        var package = new RenderPackage();
        new EllipseHost(Ellipse.by_plane_radii(plane, 3, 2)).Tessellate(package, new TessellationParameters { Tolerance = 0.01, ScaleFactor = 1 });

        Assert.Equal(package.Lines.Count, Assert.Single(package.Counts));
        Assert.True(package.Lines.Count > 8);
        Assert.All(package.Lines, v => Assert.Equal(1, Math.Pow((v[0] - 5) / 3, 2) + Math.Pow(v[1] / 2, 2), 9));
        Assert.Equal(package.Lines[0], package.Lines[^1], new NearComparer());
    }
}
