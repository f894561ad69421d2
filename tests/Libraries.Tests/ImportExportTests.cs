/*
 * Round-trips geometry and meshes through files in one new temporary folder. A point and a
 * T-spline plane are written with export_geometry and loaded back with load_sat, and their type,
 * coordinates and JSON are compared. Then a mesh list is exported and re-imported, and its JSON is
 * compared with a freshly built copy of the same mesh.
 */
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Xunit;

// Geometry and meshes exported to a file and imported back through 010's exporter and importers.
public class ImportExportTests
{
    /// <summary>
    /// The file name reaches the kernel as UTF-8 bytes in a UByteList.
    /// </summary>
    private static UByteList Name(string file) => new UByteList(Encoding.UTF8.GetBytes(file));

    [Fact]
    public void GeometryAndMeshesComeBackFromTheirFiles()
    {
        string folder = Directory.CreateTempSubdirectory("libg export").FullName;
        string file = Path.Combine(folder, "geometry.txt");
        using var point = Point.by_coordinates(1, 2, 3);
        using var plane = TSplineSurfaceHostTests.Plane(2, 1);
        using (var name = Name(file))
        using (var geometry = new GeometryList(2) { point, plane })
            ASMExporter.export_geometry(name, geometry, 1000);

        using (var name = Name(file))
        using (var imported = ASMImporter.load_sat(name, 1000, 1))
        {
            var entities = GeometryHost.IGeometryArrayFromGeometryList(imported);
            var p = Assert.IsType<PointHost>(entities[0]);
            Assert.Equal((1.0, 2.0, 3.0), (p.X, p.Y, p.Z));
            var surface = Assert.IsType<TSplineSurfaceHost>(entities[1]);
            using var original = new TSplineSurfaceHost(TSplineSurfaceHostTests.Plane(2, 1));
            // The imported surface is a separate object, so equal JSON strings are taken to mean
            // the same surface.
            Assert.Equal(original.ToJson(1), surface.ToJson(1));
        }

        string meshFile = Path.Combine(folder, "meshes.txt");
        using (var meshes = new MeshList { MeshHostTests.SquareAndTriangle() })
            Assert.Equal(meshFile, MeshExporter.export_meshes(meshFile, meshes));
        using var back = AMTImporter.import_file(meshFile);
        // Single throws unless the file yields exactly one mesh.
        using var mesh = new MeshHost(back.Single());
        using var expected = new MeshHost(MeshHostTests.SquareAndTriangle());
        Assert.Equal(expected.ToJson(1), mesh.ToJson(1));
    }
}
