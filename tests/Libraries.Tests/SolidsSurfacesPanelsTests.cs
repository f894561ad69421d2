/*
 * Checks solids, planar patches, poly-surfaces and panel surfaces through their hosts:
 * measurements, topology counts and adjacency, JSON round trips in a rotated coordinate system,
 * tessellation, panel vertex indexing, and coedge loops. Pt gives raw kernel points for the
 * factory calls, and Near and Xyz read back through IPointEntity. TrianglePackage records
 * triangles for the tessellation tests and is reused by NurbsHostsTests. Sub, Dot and Cross do the
 * vector arithmetic that checks winding and area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;

// The geometry library's solids, surfaces and panels through 014's hosts, over 010's wrappers, on the kernel stand-in.
public class SolidsSurfacesPanelsTests
{
    /// <summary>
    /// Returns a raw kernel point, not a host, for direct use in factory calls.
    /// </summary>
    private static Point Pt(double x, double y, double z) => Point.by_coordinates(x, y, z);

    private static void Near(double x, double y, double z, IPointEntity p)
    {
        Assert.Equal(x, p.X, 6);
        Assert.Equal(y, p.Y, 6);
        Assert.Equal(z, p.Z, 6);
    }

    /// <summary>
    /// Exact coordinates as an array, for comparisons that must match without rounding.
    /// </summary>
    private static double[] Xyz(IPointEntity p) => new[] { p.X, p.Y, p.Z };

    [Fact]
    public void SolidsAndTheirFacesEdgesAndVertices()
    {
        // Centred on (1,2,3) with lengths 2, 4 and 6: volume 48 and area 2(8+24+12) = 88.
        var cuboid = new CuboidHost(Cuboid.by_lengths(Pt(1, 2, 3), 2, 4, 6));
        Assert.Equal(48, cuboid.Volume, 6);
        Assert.Equal(88, cuboid.Area, 6);
        Near(1, 2, 3, cuboid.Centroid());
        ITopologyEntity box = cuboid;
        Assert.Equal((6, 12, 8), (box.Faces.Length, box.Edges.Length, box.Vertices.Length));
        // The areas of the face surfaces add up to the solid's area.
        Assert.Equal(88, box.Faces.Sum(f => ((SurfaceHost)f.SurfaceGeometry()).Surface.area()), 6);
        Assert.All(box.Faces, f => Assert.IsType<CuboidHost>(((FaceHost)f).ParentGeometry));
        Assert.All(box.Faces, f => Assert.Equal(4, f.Edges.Length));
        Assert.All(box.Edges, e => Assert.Equal(2, e.AdjacentFaces.Length));
        // Each box corner meets three edges and three faces.
        Assert.All(box.Vertices, v => Assert.Equal((3, 3), (v.AdjacentEdges.Length, v.AdjacentFaces.Length)));
        IEdgeEntity edge = box.Edges[0];
        var line = Assert.IsType<LineHost>(edge.CurveGeometry);
        Assert.Equal(Xyz(edge.StartVertex.PointGeometry), Xyz(line.StartPoint));
        Assert.Equal(Xyz(edge.EndVertex.PointGeometry), Xyz(line.EndPoint));
        // The order CuboidHost.ToJson relies on: vertex 1 along the length, vertex 3 along the width from vertex 0.
        var v = box.Vertices.Select(x => x.PointGeometry).ToArray();
        // The box spans x 0..2, y 0..4 and z 0..6.
        Near(2, 0, 6, v[0]);
        Near(2, 4, 6, v[1]);
        Near(0, 0, 6, v[3]);

        var sphere = new SphereHost(Sphere.by_center_point_radius(Pt(0, 0, 1), 2));
        // r = 2: volume 4/3·π·8 and area 4π·4 = 16π; a sphere has one face, no edges and no
        // vertices.
        Assert.Equal(4.0 / 3 * Math.PI * 8, sphere.Volume, 6);
        Assert.Equal(16 * Math.PI, sphere.Area, 6);
        Assert.Equal(2, sphere.Radius, 6);
        Assert.Equal((1, 0, 0), (((ITopologyEntity)sphere).Faces.Length, ((ITopologyEntity)sphere).Edges.Length, ((ITopologyEntity)sphere).Vertices.Length));

        ITopologyEntity cylinder = new CylinderHost(Cylinder.by_radius_height(CoordinateSystem.identity(), 1, 3));
        // A side and two caps; the two edges are closed unit circles, each with a single vertex;
        // the area is 2π·1·3 + 2·π = 8π.
        Assert.Equal((3, 2, 2), (cylinder.Faces.Length, cylinder.Edges.Length, cylinder.Vertices.Length));
        Assert.All(cylinder.Edges, e => Assert.Equal(2 * Math.PI, Assert.IsType<CircleHost>(e.CurveGeometry).Length, 6));
        Assert.All(cylinder.Edges, e => Assert.Equal(Xyz(e.StartVertex.PointGeometry), Xyz(e.EndVertex.PointGeometry))); // closed
        Assert.Equal(8 * Math.PI, ((ISolidEntity)cylinder).Area, 6);

        var cone = new ConeHost(Cone.by_points_radii(Pt(0, 0, 0), Pt(0, 0, 4), 2, 1));
        // Frustum with h = 4, R = 2, r = 1: V = πh/3·(R²+Rr+r²) = 28π/3; the area is the caps 4π +
        // π plus the side π(R+r)√(16+1).
        Assert.Equal(Math.PI * 4 / 3 * 7, cone.Volume, 6);
        Assert.Equal(5 * Math.PI + 3 * Math.PI * Math.Sqrt(17), cone.Area, 6);
        // Centroid height h(R²+2Rr+3r²)/(4(R²+Rr+r²)) = 4·11/28; RadiusRatio is end over start,
        // 1/2.
        Near(0, 0, 44.0 / 28, cone.Centroid());
        Assert.Equal(0.5, cone.RadiusRatio, 6);
        ITopologyEntity pointed = new ConeHost(Cone.by_points_radius(Pt(0, 0, 0), Pt(0, 0, 3), 1));
        // A pointed cone has a base and a side, one base edge and one vertex; its centroid sits at
        // h/4 = 0.75.
        Assert.Equal((2, 1, 1), (pointed.Faces.Length, pointed.Edges.Length, pointed.Vertices.Length));
        Near(0, 0, 0.75, ((ISolidEntity)pointed).Centroid());
    }

    [Fact]
    public void SolidsJsonRoundTripKeepsSizePositionAndAxis()
    {
        const double scale = 10;
        // x along world z, y along world x, so z along world y.
        var cs = CoordinateSystem.by_origin_vectors(Pt(1, 2, 3), Vector.by_coordinates(0, 0, 1), Vector.by_coordinates(1, 0, 0));

        // Width 2 lies along local x (world z), length 4 along local y (world x) and height 6
        // along local z (world y).
        var cuboid = new CuboidHost(Cuboid.by_lengths(cs, 2, 4, 6));
        var cuboidBack = (CuboidHost)GeometryHost.WrapAsEntity(CuboidHost.FromJsonCuboid(JToken.Parse(cuboid.ToJson(scale)), scale));
        Assert.Equal((2, 4, 6), (Math.Round(cuboidBack.Width, 6), Math.Round(cuboidBack.Length, 6), Math.Round(cuboidBack.Height, 6)));
        Near(1, 2, 3, cuboidBack.Centroid());
        // From the centre (1,2,3): local +x adds 1 to world z, local −y takes 2 from world x, and
        // local +z adds 3 to world y, giving (−1,5,4).
        Near(-1, 5, 4, ((ITopologyEntity)cuboidBack).Vertices[0].PointGeometry); // +x, -y, +z
        Near(3, 5, 4, ((ITopologyEntity)cuboidBack).Vertices[1].PointGeometry);  // +x, +y, +z

        var sphere = Sphere.by_center_point_radius(Pt(0, 0, 0), 2);
        // After the transform the sphere's own z axis is cs's z = (0,0,1) × (1,0,0) = (0,1,0).
        sphere.transform(cs.asm_transform());
        var sphereBack = (SphereHost)GeometryHost.WrapAsEntity(SphereHost.FromJsonSphere(JToken.Parse(new SphereHost(sphere).ToJson(scale)), scale));
        Near(1, 2, 3, sphereBack.CenterPoint);
        Assert.Equal(2, sphereBack.Radius, 6);
        GeometryHostsTests.Near(0, 1, 0, new VectorHost(sphereBack.Solid.context_coordinate_system().z_axis()));

        // The cone runs along cs's z, which is world y, so height 4 ends at (1,6,3).
        var cone = new ConeHost(Cone.by_coordinate_system_height_radii(cs, 4, 2, 1));
        var coneBack = (ConeHost)GeometryHost.WrapAsEntity(ConeHost.FromJsonCone(JToken.Parse(cone.ToJson(scale)), scale));
        Near(1, 2, 3, coneBack.StartPoint);
        Near(1, 6, 3, coneBack.EndPoint);
        Assert.Equal((2, 1), (Math.Round(coneBack.StartRadius, 6), Math.Round(coneBack.EndRadius, 6)));

        // A small cylinder at scale 100: its axis is read at scale 1, as written.
        var cylinder = new CylinderHost(Cylinder.by_radius_height(cs, 0.005, 3));
        var cylinderBack = (CylinderHost)GeometryHost.WrapAsEntity(CylinderHost.FromJsonCylinder(JToken.Parse(cylinder.ToJson(100)), 100));
        Near(1, 2, 3, cylinderBack.StartPoint);
        Near(1, 5, 3, cylinderBack.EndPoint);
        // The tiny radius must come back to nine decimal places.
        Assert.Equal(0.005, cylinderBack.Radius, 9);
    }

    /// <summary>
    /// A 4 by 1 bar with a 2 by 2 block on its right end: area 8, and sides 4, 3, 2, 2, 2, 1 for a
    /// perimeter of 14.
    /// </summary>
    private static PolygonHost LShape() => new PolygonHost(Polygon.by_points(PointHost.PointListFromIPointEntityArray(new IPointEntity[]
    {
        PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(4, 0, 0), PointHost.ByXYZ(4, 3, 0), PointHost.ByXYZ(2, 3, 0), PointHost.ByXYZ(2, 1, 0), PointHost.ByXYZ(0, 1, 0),
    })));

    [Fact]
    public void PlanarPatchesOfAPolygonAndARectangle()
    {
        var polygon = LShape();
        Assert.Equal(6, polygon.Corners().Length);
        Assert.Equal(0, polygon.PlaneDeviation, 6);
        Assert.Equal(1, polygon.Plane.Normal.Z, 6);
        Assert.True(polygon.ContainmentTest(PointHost.ByXYZ(3, 2, 0)));
        // (1,2,0) lies where x < 2 and y > 1, above the bar and left of the block.
        Assert.False(polygon.ContainmentTest(PointHost.ByXYZ(1, 2, 0))); // in the notch

        var patch = new SurfaceHost(Surface.by_patch(polygon.PolyCurve));
        Assert.Equal(8, patch.Surface.area(), 6);
        Assert.Equal(14, patch.Surface.perimeter(), 6);
        using (var curves = patch.Surface.perimeter_curves())
            Assert.Equal(new[] { 4.0, 3, 2, 2, 2, 1 }, curves.Select(c => Math.Round(c.length(), 6)));
        // One face whose boundary has six edges and six vertices.
        Assert.Equal((1, 6, 6), (patch.Faces.Length, patch.Edges.Length, patch.Vertices.Length));

        // Local x is world y and local y is world −x, so width 4 runs along world y and length 2
        // along world x.
        var cs = CoordinateSystem.by_origin_vectors(Pt(1, 1, 2), Vector.by_coordinates(0, 1, 0), Vector.by_coordinates(-1, 0, 0));
        var rectangle = new RectangleHost(Rectangle.by_width_length(cs, 4, 2));
        Assert.Equal(4, rectangle.Width, 6);
        Assert.Equal(2, rectangle.Height, 6);
        // The corners span world x 0..2 and y −1..3 at z = 2, and the first corner is (2,3,2).
        Near(2, 3, 2, rectangle.Corners()[0]);
        Near(1, 1, 2, rectangle.Center());
        Assert.Equal(8, new SurfaceHost(Surface.by_patch(rectangle.PolyCurve)).Surface.area(), 6);

        // A 1 by 2 by 3 box has area 2(2+6+3) = 22.
        var box = new PolySurfaceHost(PolySurface.by_solid(Cuboid.by_lengths(1, 2, 3)));
        Assert.Equal((6, 12, 8), (box.SurfaceCount(), box.EdgeCount(), box.VertexCount()));
        Assert.Equal(22, box.Surfaces().Sum(s => ((SurfaceHost)s).Surface.area()), 6);
    }

    // Plays the renderer's part: keeps the triangles and their normals.
    internal sealed class TrianglePackage : IRenderPackage
    {
        /// <summary>
        /// One array for each vertex and one for each normal; the point and line calls are ignored,
        /// not rejected.
        /// </summary>
        public readonly List<double[]> Vertices = new List<double[]>(), Normals = new List<double[]>();
        public int LineVertexCount => 0;
        public int MeshVertexCount => Vertices.Count;
        public void AddPointVertex(double x, double y, double z) { }
        public void AddPointVertexColor(byte red, byte green, byte blue, byte alpha) { }
        public void AddLineStripVertex(double x, double y, double z) { }
        public void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha) { }
        public void AddLineStripVertexCount(int n) { }
        public void AddTriangleVertex(double x, double y, double z) => Vertices.Add(new[] { x, y, z });
        public void AddTriangleVertexNormal(double x, double y, double z) => Normals.Add(new[] { x, y, z });
        public void AddTriangleVertexUV(double u, double v) { }
        public void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha) { }
    }

    private static double[] Sub(double[] a, double[] b) => new[] { a[0] - b[0], a[1] - b[1], a[2] - b[2] };
    private static double Dot(double[] a, double[] b) => a[0] * b[0] + a[1] * b[1] + a[2] * b[2];
    private static double[] Cross(double[] a, double[] b) => new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };

    [Fact]
    public void SolidsTessellateIntoOutwardTrianglesThatCoverTheirArea()
    {
        var parameters = new TessellationParameters { Tolerance = 0.01, ScaleFactor = 10 };
        // Each solid is paired with a point inside it, given in scaled coordinates, such as the
        // cuboid's centre (1,1,1) times 10.
        var solids = new (ISolidEntity, double[])[]
        {
            (new CuboidHost(Cuboid.by_lengths(Pt(1, 1, 1), 1, 2, 3)), new[] { 10.0, 10, 10 }),
            (new CylinderHost(Cylinder.by_radius_height(CoordinateSystem.identity(), 1, 3)), new[] { 0.0, 0, 15 }),
            (new ConeHost(Cone.by_points_radius(Pt(0, 0, 0), Pt(0, 0, 2), 1)), new[] { 0.0, 0, 5 }),
            (new SphereHost(Sphere.by_center_point_radius(Pt(0, 0, 0), 1)), new[] { 0.0, 0, 0 }),
        };
        foreach (var (solid, center) in solids)
        {
            var package = new TrianglePackage();
            ((IGraphicItem)solid).Tessellate(package, parameters);
            Assert.Equal(package.Vertices.Count, package.Normals.Count);
            Assert.True(package.Vertices.Count > 0 && package.Vertices.Count % 3 == 0);
            double area = 0;
            for (int i = 0; i < package.Vertices.Count; i += 3)
            {
                // The cross product of two edges has twice the triangle's area as its length, and
                // its direction follows the winding.
                var turn = Cross(Sub(package.Vertices[i + 1], package.Vertices[i]), Sub(package.Vertices[i + 2], package.Vertices[i]));
                area += Math.Sqrt(Dot(turn, turn)) / 2;
                for (int k = i; k < i + 3; k++)
                {
                    // A normal on the same side as the cross product means the corners go
                    // counter-clockwise about it, and a normal pointing away from the inside point
                    // means outward.
                    Assert.True(Dot(turn, package.Normals[k]) > 0, "counter-clockwise about its normal");
                    Assert.True(Dot(package.Normals[k], Sub(package.Vertices[k], center)) > 0, "outward");
                }
            }
            // Area grows with the square of the scale, hence the division by 100; chords cut under
            // curved faces, so up to 3% less is allowed, but no more than the exact area.
            Assert.InRange(area / 100, solid.Area * 0.97, solid.Area * 1.0000001);
        }
    }

    [Fact]
    public void PanelsOfDifferentSizesEachGetTheirOwnVertices()
    {
        // A 4 by 2 rectangle divided 2 by 2 into diamond panels gives 12 panels: 8 triangles and 4
        // diamonds.
        var patch = Surface.by_patch(Rectangle.by_width_length(4, 2));
        var panels = new PanelSurfaceHost(PanelSurface.by_diamond_panels(patch, 2, 2));
        Assert.Equal(12, panels.NumPanels);
        Assert.Equal(9 + 4, panels.NumVertices);
        // null asks for every panel.
        int[] counts = panels.GetNumPanelVertices(null);
        Assert.Equal(8, counts.Count(n => n == 3));
        Assert.Equal(4, counts.Count(n => n == 4));

        var asked = new[] { 3, 4, 5, 2 }; // a diamond between triangles, and one asked out of order
        var points = panels.GetPanelPoints(asked);
        var vertices = panels.GetPanelVertices(asked);
        var polygons = panels.GetPanelPolygon(asked);
        // For each asked panel the polygon corners, panel points, panel vertices and
        // GetPoint(GetVertexIndex) must all agree in order.
        for (int i = 0; i < asked.Length; i++)
        {
            var corners = polygons[i].Corners().Select(Xyz).ToArray();
            Assert.Equal(corners, points[i].Select(Xyz));
            Assert.Equal(corners, vertices[i].Select(x => Xyz(x.PointGeometry)));
            Assert.Equal(corners, Enumerable.Range(0, counts[asked[i]]).Select(k => Xyz(panels.GetPoint(panels.GetVertexIndex(asked[i], k)))));
        }
        // 12 equals NumPanels, one past the last index.
        Assert.Throws<ArgumentOutOfRangeException>(() => panels.GetPanelPoints(new[] { 12 }));
        // The L-shaped patch cannot be divided into diamond panels, and the kernel's error
        // surfaces as ApplicationException.
        Assert.Throws<ApplicationException>(() => PanelSurface.by_diamond_panels(Surface.by_patch(LShape().PolyCurve), 2, 2));
    }

    [Fact]
    public void EachCuboidFaceHasOneExternalLoopWhoseCoEdgesChainAndPartnerAcrossTheirEdges()
    {
        ITopologyEntity box = new CuboidHost(Cuboid.by_lengths(Pt(1, 2, 3), 2, 4, 6));
        // Counts the reversed coedges over all faces.
        int reversed = 0;
        foreach (var face in box.Faces)
        {
            var loop = Assert.Single(face.Loops);
            Assert.True(loop.IsExternal);
            Assert.Equal(face.Vertices.Select(v => Xyz(v.PointGeometry)), loop.Face.Vertices.Select(v => Xyz(v.PointGeometry)));
            Assert.Equal(4, loop.CoEdges.Length);
            foreach (var c in loop.CoEdges)
            {
                var start = Xyz(c.StartVertex.PointGeometry);
                // Coedges chain head to tail: each ends where the next starts and starts where the
                // previous ends.
                Assert.Equal(Xyz(c.EndVertex.PointGeometry), Xyz(c.Next.StartVertex.PointGeometry));
                Assert.Equal(start, Xyz(c.Previous.EndVertex.PointGeometry));
                // A reversed coedge runs its edge from end to start.
                Assert.Equal(start, Xyz((c.Reversed ? c.Edge.EndVertex : c.Edge.StartVertex).PointGeometry));
                // The partner runs the same edge the other way, so it ends where this coedge
                // starts and has the opposite Reversed flag.
                Assert.Equal(start, Xyz(c.Partner.EndVertex.PointGeometry));
                Assert.NotEqual(c.Reversed, c.Partner.Reversed);
                reversed += c.Reversed ? 1 : 0;
            }
        }
        // 12 edges with two coedges each gives 24, and exactly half of them are reversed.
        Assert.Equal(12, reversed); // each edge is run once each way
    }
}
