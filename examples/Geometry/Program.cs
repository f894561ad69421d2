using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using DSLine = Autodesk.DesignScript.Geometry.Line;
using DSPoint = Autodesk.DesignScript.Geometry.Point;

// The libraries' example: runs each job of the geometry libraries once and prints what comes back.
// Usage: dotnet run --project examples/Geometry -- <folder to preload>
internal static class Program
{
    [DllImport("LibG.AsmPreloader.Unmanaged.dll")]
    private static extern IntPtr ds_AsmPreloader_preloaded_directory();

    private static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
        AsmPreloader.PreloadAsmLibraries(folder);
        Console.WriteLine("preloaded: " + Marshal.PtrToStringUTF8(ds_AsmPreloader_preloaded_directory()));

        Sap2000Frames();
        Meshes();
        TSplines();
        ImportExport();
        MeshTessellation();
        return 0;
    }

    // 003: two frames made by the nodes and baked into the running SAP2000 model.
    private static void Sap2000Frames()
    {
        var column = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 0), DSPoint.ByCoordinates(0, 0, 3)), "COL300");
        var beam = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 3), DSPoint.ByCoordinates(5, 0, 3)), "BEAM200");
        DynamoSap2000V20.Geometry.Bake(column);
        DynamoSap2000V20.Geometry.Bake(beam);
        foreach (var frame in DynamoSap2000V20.Geometry.model.FrameObj.Frames)
        {
            Console.WriteLine("SAP2000 frame " + frame);
        }
    }

    // A unit square of two triangles paired into a quad, and a triangle beside it.
    private static Mesh SampleMesh()
    {
        using var vertices = new DoubleList { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0, 2, 0, 0 };
        using var indices = new SizeTList { 0, 1, 2, 2, 3, 0, 1, 4, 2 };
        using var quadPairs = new SizeTList { 0, 1 };
        return Mesh.by_vertices_and_indices_quadpairs(vertices, indices, quadPairs);
    }

    // 014 over 010, the meshes: counts, triangles, area, a transform and the JSON with the quad rebuilt.
    private static void Meshes()
    {
        using var mesh = new MeshHost(SampleMesh());
        Console.WriteLine($"mesh: {mesh.VertexCount} vertices, {mesh.EdgeCount} edges, {mesh.TriangleCount} triangles, area {mesh.Area}");
        Console.WriteLine("mesh triangles: " + string.Join(" ", mesh.TrianglesAsNineNumbers));
        using var moved = (MeshHost)mesh.Translate(0, 0, 5);
        Console.WriteLine("mesh translated by (0, 0, 5): " + string.Join(" ", moved.VerticesAsThreeNumbers));
        Console.WriteLine("mesh JSON: " + mesh.ToJson(1));
    }

    // 014 over 010, the T-splines: a box and a plane, their counts, one vertex moved, the tsm in the JSON.
    private static void TSplines()
    {
        using var center = Point.by_coordinates(0, 0, 0);
        using var box = new TSplineSurfaceHost(TSplineSurface.by_box_lengths(center, 2, 2, 2, 2, 2, 2));
        Console.WriteLine($"T-spline box: {box.VerticesCount} vertices, {box.EdgesCount} edges, {box.FacesCount} faces, " +
                          $"{box.StarPointVertices.Length} star points; {box}");

        using var normal = Vector.by_coordinates(0, 0, 1);
        using var min = Point.by_coordinates(0, 0, 0);
        using var max = Point.by_coordinates(2, 1, 0);
        using var plane = new TSplineSurfaceHost(TSplineSurface.by_plane_origin_normal(center, normal, min, max, 2, 1));
        Console.WriteLine($"T-spline plane: {plane.VerticesCount} vertices, {plane.EdgesCount} edges ({plane.BorderEdges.Length} on the border), {plane.FacesCount} faces, " +
                          $"face 0 has {plane.FaceByIndex(0).Sides} sides");
        var vertex = plane.VertexByIndex(4);
        var p = ((IVertexEntity)vertex).PointGeometry;
        Console.WriteLine($"T-spline vertex {vertex.Index} at ({p.X}, {p.Y}, {p.Z}), valence {vertex.Valence}");
        using var up = new VectorHost(Vector.by_coordinates(0, 0, 1));
        using var pulled = (TSplineSurfaceHost)plane.MoveVertices(new[] { vertex }, up, false);
        Console.WriteLine("T-spline JSON after moving vertex 4 up: " + pulled.ToJson(1));
    }

    // 010's exporter and importers: geometry and meshes written to files in the stand-in's text form and read back.
    private static void ImportExport()
    {
        string folder = Path.Combine(Path.GetTempPath(), "Geometry");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "export.txt");
        using var point = Point.by_coordinates(1, 2, 3);
        using var center = Point.by_coordinates(0, 0, 0);
        using var box = TSplineSurface.by_box_lengths(center, 1, 1, 1, 1, 1, 1);
        using (var name = new UByteList(Encoding.UTF8.GetBytes(file)))
        using (var geometry = new GeometryList(2) { point, box })
            ASMExporter.export_geometry(name, geometry, 10);
        Console.WriteLine($"exported {file} at scale 10: " + string.Join(" | ", File.ReadLines(file).Take(3)));
        using (var name = new UByteList(Encoding.UTF8.GetBytes(file)))
        using (var imported = ASMImporter.load_sat(name, 10, 1))
            foreach (var entity in GeometryHost.IGeometryArrayFromGeometryList(imported))
                Console.WriteLine($"imported {entity.GetType().Name}: " + (entity is IPointEntity p ? $"({p.X}, {p.Y}, {p.Z})" : entity.ToString()));

        string meshFile = Path.Combine(folder, "meshes.txt");
        using (var meshes = new MeshList { SampleMesh() })
            Console.WriteLine("exported meshes to " + MeshExporter.export_meshes(meshFile, meshes));
        using (var meshes = AMTImporter.import_file(meshFile))
            foreach (var mesh in meshes.Select(m => new MeshHost(m)))
                Console.WriteLine($"imported mesh: {mesh.VertexCount} vertices, {mesh.TriangleCount} triangles, area {mesh.Area}, JSON {mesh.ToJson(1)}");
    }

    // 014 over 010, a mesh tessellated into a render package at scale 2.
    private static void MeshTessellation()
    {
        using var mesh = new MeshHost(SampleMesh());
        var package = new RenderPackage();
        mesh.Tessellate(package, new TessellationParameters { ScaleFactor = 2 });
        Console.WriteLine($"mesh render package: {package.MeshVertexCount} triangle vertices: " + string.Join(" ", package.TriangleVertices.Take(9)) +
                          " ...; normals " + string.Join(" ", package.TriangleNormals.Take(3)) + " ...; " + package.TriangleColors.Count / 4 + " colors, " +
                          package.TriangleUVs.Count / 2 + " uvs");
    }
}
