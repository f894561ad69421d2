using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

// The renderer's part in the example: a render package that keeps what a host adds to it.
internal sealed class RenderPackage : IRenderPackage
{
    public List<double> Points { get; } = new List<double>();
    public List<double> LineVertices { get; } = new List<double>();
    public List<int> LineStripCounts { get; } = new List<int>();
    public List<double> TriangleVertices { get; } = new List<double>();
    public List<double> TriangleNormals { get; } = new List<double>();
    public List<double> TriangleUVs { get; } = new List<double>();
    public List<byte> TriangleColors { get; } = new List<byte>();

    public int LineVertexCount => LineVertices.Count / 3;
    public int MeshVertexCount => TriangleVertices.Count / 3;

    public void AddPointVertex(double x, double y, double z) => Points.AddRange(new[] { x, y, z });
    public void AddPointVertexColor(byte red, byte green, byte blue, byte alpha) { }
    public void AddLineStripVertex(double x, double y, double z) => LineVertices.AddRange(new[] { x, y, z });
    public void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha) { }
    public void AddLineStripVertexCount(int n) => LineStripCounts.Add(n);
    public void AddTriangleVertex(double x, double y, double z) => TriangleVertices.AddRange(new[] { x, y, z });
    public void AddTriangleVertexNormal(double x, double y, double z) => TriangleNormals.AddRange(new[] { x, y, z });
    public void AddTriangleVertexUV(double u, double v) => TriangleUVs.AddRange(new[] { u, v });
    public void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha) => TriangleColors.AddRange(new[] { red, green, blue, alpha });
}
