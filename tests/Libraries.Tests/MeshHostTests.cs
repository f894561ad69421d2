/*
 * Builds one small mesh, a unit square stored as two triangles marked as a quad pair plus a
 * triangle beside it, and checks its counts, area, translation, JSON faces and tessellation.
 * SquareAndTriangle is shared with ImportExportTests. Faces reads the "indices" array from ToJson
 * so the face layout can be compared as compact text. TrianglePackage records what Tessellate
 * emits and throws on any point or line call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using Xunit;

// Meshes through MeshHost over 010's wrappers on the kernel stand-in.
public class MeshHostTests
{
    // The unit square as two triangles paired into a quad, and a triangle beside it.
    internal static Mesh SquareAndTriangle()
    {
        // Vertices 0 to 3 are the square's corners (0,0), (1,0), (1,1) and (0,1); vertex 4 is
        // (2,0).
        using var vertices = new DoubleList { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0, 2, 0, 0 };
        // Triangles (0,1,2), (2,3,0) and (1,4,2); the quad pair {0,1} joins the first two across
        // their shared diagonal 0–2.
        using var indices = new SizeTList { 0, 1, 2, 2, 3, 0, 1, 4, 2 };
        using var quadPairs = new SizeTList { 0, 1 };
        return Mesh.by_vertices_and_indices_quadpairs(vertices, indices, quadPairs);
    }

    private static JArray Faces(MeshHost mesh) => (JArray)JObject.Parse(mesh.ToJson(1))["indices"];

    [Fact]
    public void MeshCountsMeasuresMovesAndWritesItsQuadAsOneFace()
    {
        using var mesh = new MeshHost(SquareAndTriangle());

        // Seven edges: the square's four sides, the diagonal 0–2, and 1–4 and 4–2; the triangle
        // count still counts the quad's two halves.
        Assert.Equal((5, 7, 3), (mesh.VertexCount, mesh.EdgeCount, mesh.TriangleCount));
        // The unit square plus the triangle (1,0), (2,0), (1,1) of area 0.5.
        Assert.Equal(1.5, mesh.Area, 9);
        Assert.Equal(new double[] { 0, 0, 0, 1, 0, 0, 1, 1, 0 }, mesh.TrianglesAsNineNumbers.Take(9));
        // Translate returns a new mesh; the next assertion shows the original's z values are still
        // 0.
        using var moved = (MeshHost)mesh.Translate(0, 0, 5);
        Assert.All(moved.VerticesAsThreeNumbers.Where((_, i) => i % 3 == 2), z => Assert.Equal(5, z));
        Assert.All(mesh.VerticesAsThreeNumbers.Where((_, i) => i % 3 == 2), z => Assert.Equal(0, z));
        var json = JObject.Parse(mesh.ToJson(2));
        Assert.Equal("dynamo.geometry:mesh-1.0.0", (string)json["$typeid"]);
        // ToJson(2) scales the vertices, so vertex 2 at (1,1,0) is written with x = 2.
        Assert.Equal(2.0, (double)json["vertices"][2]["x"]);
        // The quad is written as one face going round its four corners, and the unpaired triangle
        // as itself.
        Assert.Equal("[[0,1,2,3],[1,4,2]]", json["indices"].ToString(Newtonsoft.Json.Formatting.None));
    }

    [Fact]
    public void QuadsGoRoundThePairWhicheverSideTheDiagonalLies()
    {
        // (0, 2, 3) shares its first two corners with (0, 1, 2): the quad starts after the diagonal.
        using var vertices = new DoubleList { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 };
        using var indices = new SizeTList { 0, 2, 3, 0, 1, 2 };
        using var quadPairs = new SizeTList { 0, 1 };
        using var rotated = new MeshHost(Mesh.by_vertices_and_indices_quadpairs(vertices, indices, quadPairs));
        using var triangles = new MeshHost(Mesh.by_vertices_and_indices(vertices, indices));

        // With the pair, the face starts after the shared diagonal 0–2, so it reads 2, 3, 0, 1;
        // without pairs each triangle is written in its given order.
        Assert.Equal("[[2,3,0,1]]", Faces(rotated).ToString(Newtonsoft.Json.Formatting.None));
        Assert.Equal("[[0,2,3],[0,1,2]]", Faces(triangles).ToString(Newtonsoft.Json.Formatting.None));
    }

    [Fact]
    public void MeshTessellatesIntoScaledTrianglesWithFlatNormals()
    {
        using var mesh = new MeshHost(SquareAndTriangle());
        var package = new TrianglePackage();

        // Only ScaleFactor is set, and it doubles every vertex coordinate.
        mesh.Tessellate(package, new TessellationParameters { ScaleFactor = 2 });

        // Three triangles with unshared vertices, so 9 vertices.
        Assert.Equal(9, package.MeshVertexCount);
        Assert.Equal(new double[] { 0, 0, 0, 2, 0, 0, 2, 2, 0 }, package.Vertices.Take(9));
        // Every triangle lies in z = 0, so each vertex gets the flat normal (0,0,1).
        Assert.Equal(Enumerable.Repeat(new double[] { 0, 0, 1 }, 9).SelectMany(n => n), package.Normals);
        // One colour and one UV are added for each vertex.
        Assert.Equal((9, 9), (package.Colors, package.UVs));
    }

    private sealed class TrianglePackage : IRenderPackage
    {
        public List<double> Vertices { get; } = new List<double>();
        public List<double> Normals { get; } = new List<double>();
        public int Colors, UVs;
        public int LineVertexCount => 0;
        /// <summary>
        /// Vertices holds three doubles per vertex, so the count is a third of its length.
        /// </summary>
        public int MeshVertexCount => Vertices.Count / 3;
        public void AddPointVertex(double x, double y, double z) => throw new InvalidOperationException();
        public void AddPointVertexColor(byte red, byte green, byte blue, byte alpha) => throw new InvalidOperationException();
        public void AddLineStripVertex(double x, double y, double z) => throw new InvalidOperationException();
        public void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha) => throw new InvalidOperationException();
        public void AddLineStripVertexCount(int n) => throw new InvalidOperationException();
        public void AddTriangleVertex(double x, double y, double z) => Vertices.AddRange(new[] { x, y, z });
        public void AddTriangleVertexNormal(double x, double y, double z) => Normals.AddRange(new[] { x, y, z });
        public void AddTriangleVertexUV(double u, double v) => UVs++;
        public void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha) => Colors++;
    }
}
