/*
 * Wraps a Cuboid as a Dynamo geometry entity that reports its three dimensions, clones itself, and
 * supports instanced rendering and JSON round-tripping. For rendering, AddBaseTessellationImpl
 * tessellates one unit cube under BaseTessellationGuid. AddInstanceImpl then adds a matrix for
 * each cuboid that refers to that mesh. ToJson writes a start vertex, two edge vectors and a
 * height, and FromJsonCuboid rebuilds a Cuboid from that shape.
 */
using System;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Autodesk.GeometryPrimitives.Dynamo.Components;
using Newtonsoft.Json.Linq;

namespace Autodesk.LibG {
public class CuboidHost : SolidHost, ICuboidEntity, System.IDisposable {
    protected Cuboid _cuboid;
    internal const string CuboidTypeid = "dynamo.geometry:cuboid-1.0.0";

    public CuboidHost(Cuboid c) : base(c){
        _cuboid = c;
    }

    public override IGeometryEntity Clone() {
        using var cloned = _cuboid.clone();
        using var clonedGeometry = Geometry.cast(cloned);
        return new CuboidHost(Cuboid.cast(clonedGeometry));
    }
    public double Height => _cuboid.height();
    public double Length => _cuboid.length();
    public double Width => _cuboid.width();

    public override bool InstanceInfoAvailable => true;

    public override Guid BaseTessellationGuid =>
        GraphicItemHost.GeometryTypeToBaseTessellationIDMap[typeof(CuboidHost)];

    /// <summary>
    /// Tessellates a unit cube at the origin and tags its mesh vertices with BaseTessellationGuid,
    /// so instances can reuse it. Nothing is added unless the package is also an IRenderPackage.
    /// </summary>
    internal override void AddBaseTessellationImpl(IInstancingRenderPackage package, double scaleFactor, double tol, int maxGridLines) {
        using var p0 = Point.by_coordinates(0, 0, 0);
        using var cub = Cuboid.by_lengths(p0, 1, 1, 1);
        using var cuboidHost = new CuboidHost(cub);

        if (package is IRenderPackage renderPackage) {
            // The count is taken before tessellating, so the tagged range covers only the new
            // vertices. For example, a count of 100 that rises to 124 tags vertices 100 to 123.
            int start = renderPackage.MeshVertexCount;
            cuboidHost.TessellateImpl(renderPackage, scaleFactor, tol, maxGridLines);
            package.AddInstanceGuidForMeshVertexRange(start, renderPackage.MeshVertexCount - 1, BaseTessellationGuid);
        }
    }

    internal override void AddInstanceImpl(IInstancingRenderPackage package, double scaleFactor, string labelKey) {
        using var cs = _cuboid.context_coordinate_system();
        using var p = cs.origin();
        // The matrix is built from the cuboid's context coordinate system, its origin and its
        // width, length and height. It places the unit base mesh for this cuboid.
        var matrix = GenerateScaledHelixInstanceMatrix(cs, p, (float)scaleFactor, (float)Width, (float)Length, (float)Height);

        package.AddInstanceMatrix(matrix, BaseTessellationGuid);
    }

    public override string ToJson(double scaleFactor) {
        using var vl = Topology.vertices(_cuboid);
        using var p0 = vl[0].point_geometry();
        using var w = Vector.by_two_points(p0, vl[3].point_geometry()); // width x axis
        using var l = Vector.by_two_points(p0, vl[1].point_geometry()); // length y axis
        // Vectors, point and height are multiplied by scaleFactor here, and FromJsonCuboid divides
        // by it.
        var jObject = new JObject {
            ["$typeid"] = CuboidTypeid,
            ["width"] = VectorHost.ToPrim(w, scaleFactor).ToJSON(false),
            ["length"] = VectorHost.ToPrim(l, scaleFactor).ToJSON(false),
            ["height"] = _cuboid.height() * scaleFactor,
            ["startVertex"] = PointHost.ToPrim(p0, scaleFactor).ToJSON(false)
        };

        return jObject.ToString(Newtonsoft.Json.Formatting.None);
    }

    /// <summary>
    /// The center is the start vertex plus half of each edge vector plus half the height along the
    /// normalized cross product. For example, start (0,0,0), width (2,0,0), length (0,4,0) and
    /// height 6 give center (1,2,3) and lengths 2, 4, 6.
    /// </summary>
    internal static Cuboid FromJsonCuboid(JToken token, double scaleFactor) {
        var height = (double)token["height"] / scaleFactor;
        using var startPoint = PointHost.FromJsonPoint(token["startVertex"], scaleFactor);
        using var width = VectorHost.FromJsonImp(token["width"], scaleFactor);
        using var length = VectorHost.FromJsonImp(token["length"], scaleFactor);
        using var cross = width.cross(length);
        using var crossN = cross.normalized();

        using var p = startPoint.@add(width.multiply(.5))
            .@add(length.multiply(.5))
            .@add(crossN.multiply(.5 * height));

        using var cs = CoordinateSystem.by_origin_vectors(p, width.reverse(), length);

        return Cuboid.by_lengths(cs, width.length(), length.length(), height);
    }
}
}
