/*
 * Builds small T-spline surfaces with the library's constructors, wraps each one in
 * TSplineSurfaceHost and checks what the host reports. The checks cover counts, indexed vertices,
 * edges and faces and how they lead to one another, reflections, tessellation and the JSON form.
 * Plane is the shared builder, and every host is created and disposed inside its own test. The 2
 * by 1 plane has six vertices in two rows of three, seven edges and two quad faces, and the index
 * assertions throughout depend on that layout.
 */
using System;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;

// T-spline surfaces through TSplineSurfaceHost and its vertex, edge and face hosts.
public class TSplineSurfaceHostTests
{
    /// <summary>
    /// Spans the rectangle from (0,0,0) to (2,1,0) on z = 0 with the given span counts. With 2 and
    /// 1 each span is one unit, so vertex 4 sits at (1,1,0) and vertex 5 at (2,1,0), which are the
    /// points the move and frame checks use.
    /// </summary>
    internal static TSplineSurface Plane(int xSpans, int ySpans)
    {
        using var origin = Point.by_coordinates(0, 0, 0);
        using var normal = Vector.by_coordinates(0, 0, 1);
        using var min = Point.by_coordinates(0, 0, 0);
        using var max = Point.by_coordinates(2, 1, 0);
        return TSplineSurface.by_plane_origin_normal(origin, normal, min, max, xSpans, ySpans);
    }

    [Fact]
    public void BoxAndPlaneCountTheirTopologyAndAMovedVertexShowsInTheTsm()
    {
        using var center = Point.by_coordinates(0, 0, 0);
        using var box = new TSplineSurfaceHost(TSplineSurface.by_box_lengths(center, 2, 2, 2, 2, 2, 2));
        // With two spans per side, 6 sides of 2 by 2 faces give 24 faces, and 8 corners plus 12
        // edge midpoints plus 6 face centres give 26 vertices. The 8 corners are the star points.
        Assert.Equal((26, 48, 24), (box.VerticesCount, box.EdgesCount, box.FacesCount));
        Assert.Equal(8, box.StarPointVertices.Length);

        using var plane = new TSplineSurfaceHost(Plane(2, 1));
        Assert.Equal((6, 7, 2), (plane.VerticesCount, plane.EdgesCount, plane.FacesCount));
        // Edge 1, shared by the two faces, is the only inner edge, so 7 − 1 = 6 edges lie on the
        // border.
        Assert.Equal(6, plane.BorderEdges.Length);
        Assert.Equal(4, plane.FaceByIndex(1).Sides);
        var vertex = plane.VertexByIndex(4);
        // Vertex 4 is the middle of the far row, joined by edges to 1, 3 and 5.
        Assert.Equal(3, vertex.Valence);

        using var up = new VectorHost(Vector.by_coordinates(0, 0, 1));
        // MoveVertices answers a new host, and plane itself stays flat, as the tsm check on it
        // below confirms.
        using var moved = (TSplineSurfaceHost)plane.MoveVertices(new[] { vertex }, up, false);
        var json = JObject.Parse(moved.ToJson(10));
        // Parsing the JSON back with the same scale and serialising it again must reproduce the
        // text exactly.
        Assert.Equal(moved.ToJson(10), new TSplineSurfaceHost(TSplineSurfaceHost.FromJsonTSM(json, 10)).ToJson(10));
        Assert.Equal("dynamo.geometry:tsm-1.0.0", (string)json["$typeid"]);
        Assert.False((bool)json["smooth"]);
        // The coordinates come out scaled by the ToJson argument, so the moved vertex (1,1,1)
        // appears as the row 10 10 10, while the unmoved plane still holds 10 10 0.
        Assert.Contains("\n10 10 10\n", (string)json["tsm"]);
        Assert.Contains("\n10 10 0\n", JObject.Parse(plane.ToJson(10))["tsm"].ToString());
        var p = ((IVertexEntity)moved.VertexByIndex(4)).PointGeometry;
        Assert.Equal((1.0, 1.0, 1.0), (p.X, p.Y, p.Z));
    }

    [Fact]
    public void ReflectionsAreAddedReadBackAndRemovedAndAVertexHasItsUVNFrame()
    {
        using var plane = new TSplineSurfaceHost(Plane(2, 1));
        using var origin = Point.by_coordinates(1, 0, 0);
        using var across = Autodesk.LibG.Plane.by_origin_normal_x_axis(origin, Vector.by_coordinates(1, 0, 0), Vector.by_coordinates(0, 1, 0));
        var reflected = plane.AddReflections(new[] { new TSplineReflectionHost(TSplineReflection.by_axial(across)) }, false, 0);
        var reflection = Assert.Single(reflected.Reflections);
        Assert.False(reflection.IsRadial);
        Assert.Equal((1.0, 0.0, 0.0), (reflection.Plane.Origin.X, reflection.Plane.Origin.Y, reflection.Plane.Origin.Z));
        Assert.Equal((1.0, 0.0, 0.0), (reflection.Plane.Normal.X, reflection.Plane.Normal.Y, reflection.Plane.Normal.Z));
        Assert.Empty(plane.Reflections);
        Assert.Empty(reflected.RemoveReflections().Reflections);

        var frame = ((ITSplineVertexEntity)plane.VertexByIndex(5)).UVNFrame;
        Assert.Equal((2.0, 1.0, 0.0), (frame.Position.X, frame.Position.Y, frame.Position.Z));
        Assert.Equal((1.0, 0.0, 0.0), (frame.U.X, frame.U.Y, frame.U.Z));
        Assert.Equal((0.0, 1.0, 0.0), (frame.V.X, frame.V.Y, frame.V.Z));
        Assert.Equal((0.0, 0.0, 1.0), (frame.Normal.X, frame.Normal.Y, frame.Normal.Z));
    }

    [Fact]
    public void ABoxTessellatesIntoTwoTrianglesAFaceOnItsSides()
    {
        using var center = Point.by_coordinates(0, 0, 0);
        using var box = new TSplineSurfaceHost(TSplineSurface.by_box_lengths(center, 2, 2, 2, 2, 2, 2));
        var package = new SolidsSurfacesPanelsTests.TrianglePackage();
        box.Tessellate(package, new TessellationParameters { ScaleFactor = 10 });
        // 24 faces × 2 triangles × 3 points gives 144 package vertices. With ScaleFactor 10 the
        // box's ±1 extents become ±10, so every point has its largest absolute coordinate equal to
        // 10 to 9 digits and therefore lies on a face of the box.
        Assert.Equal(24 * 2 * 3, package.Vertices.Count);
        Assert.All(package.Vertices, p => Assert.Equal(10, p.Max(Math.Abs), 9));
        Assert.True(box.IsClosed && box.IsWaterTight);
    }

    [Fact]
    public void APlanesVerticesEdgesAndFacesLeadToOneAnother()
    {
        // Vertices 0 1 2 along y = 0 and 3 4 5 along y = 1; faces 0 1 4 3 and 1 2 5 4; edges in that order, 1 from 1 to 4.
        using var plane = new TSplineSurfaceHost(Plane(2, 1));
        // The generic ITopologyEntity view must give the same counts as the host's own properties.
        var topology = (ITopologyEntity)plane;
        Assert.Equal((6, 7, 2), (topology.Vertices.Length, topology.Edges.Length, topology.Faces.Length));
        Assert.Equal(Enumerable.Range(0, 6), plane.Vertices.Select(v => v.Index).OrderBy(i => i));

        var vertex = (IVertexEntity)plane.VertexByIndex(4);
        // Takes the end of each adjacent edge that is not vertex 4, so edge direction does not
        // matter, and the sort removes any dependence on edge order.
        var ends = vertex.AdjacentEdges.Cast<ITSplineEdgeEntity>().Select(e => e.StartVertex.Index == 4 ? e.EndVertex.Index : e.StartVertex.Index);
        Assert.Equal(new[] { 1, 3, 5 }, ends.OrderBy(i => i));
        Assert.Equal(new[] { 0, 1 }, vertex.AdjacentFaces.Cast<ITSplineFaceEntity>().Select(f => f.Index));

        var edge = (IEdgeEntity)plane.Edges[1];
        Assert.Equal((1, 4), (((ITSplineVertexEntity)edge.StartVertex).Index, ((ITSplineVertexEntity)edge.EndVertex).Index));
        var face = (IFaceEntity)plane.Faces[1];
        // Face 1 lists its edges 4, 5, 6 and then the shared edge 1, and its vertices start at 1
        // and go round through 2, 5 and 4.
        Assert.Equal(new[] { 4, 5, 6, 1 }, face.Edges.Cast<ITSplineEdgeEntity>().Select(e => e.Index));
        Assert.Equal(new[] { 1, 2, 5, 4 }, face.Vertices.Cast<ITSplineVertexEntity>().Select(v => v.Index));
        Assert.Equal(new[] { 1 }, plane.InnerEdges.Select(e => e.Index));
    }
}
