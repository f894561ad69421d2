/*
 * Exercises the geometry host wrappers from the command line. Main preloads the native libraries
 * from a folder, then calls each demo method once in a fixed order. Every demo builds kernel
 * objects, wraps them in hosts, queries or serializes them, and writes the results to the console.
 * The F overloads turn points, vectors, numbers and arrays into invariant-culture text with at
 * most three decimals, so the output does not change with the machine's locale. Render output goes
 * into a fresh ConsoleRenderPackage per item, which records what the item adds and prints a
 * summary from ToString.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.DesignScript.Interfaces;
using Autodesk.LibG;
using Newtonsoft.Json.Linq;
using DSLine = Autodesk.DesignScript.Geometry.Line;
using DSPoint = Autodesk.DesignScript.Geometry.Point;

// The libraries' example: runs each job of the geometry libraries once and prints what comes back.
// Usage: dotnet run --project examples/Geometry -- <folder to preload>
internal static class Program
{
    /// <summary>
    /// Native export of the preloader library; it returns a pointer to a zero-terminated UTF-8
    /// string naming the preloaded directory, which Main copies into a managed string.
    /// </summary>
    [DllImport("LibG.AsmPreloader.Unmanaged.dll")]
    private static extern IntPtr ds_AsmPreloader_preloaded_directory();

    /// <summary>
    /// Takes the preload folder from the first argument, falling back to the executable's
    /// directory, then preloads, runs the demos one after another and returns 0. Apart from the two
    /// try blocks in Curves and Nurbs nothing catches, so any other throw ends the run before the
    /// later demos print.
    /// </summary>
    private static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
        // Done before any demo creates geometry, so every kernel call below runs after the
        // libraries in this folder have been preloaded.
        AsmPreloader.PreloadAsmLibraries(folder);
        // PtrToStringUTF8 gives null for a null pointer, and string concatenation treats null as
        // empty, so the line still prints.
        Console.WriteLine("preloaded: " + Marshal.PtrToStringUTF8(ds_AsmPreloader_preloaded_directory()));

        Sap2000Frames();
        PointsVectorsPlanes();
        Curves();
        BoundingBoxes();
        Tessellation();
        Json();
        Solids();
        Surfaces();
        SolidTessellationAndPanels();
        Meshes();
        TSplines();
        ImportExport();
        MeshTessellation();
        LoopsAndCoEdges();
        TSplineReflectionsAndFrames();
        EllipsesHelices();
        Nurbs();
        return 0;
    }

    /// <summary>
    /// Uses the invariant culture and the pattern 0.###, which rounds to at most three decimals and
    /// drops trailing zeros: (1, 2.5, 3.14159) prints as (1, 2.5, 3.142).
    /// </summary>
    private static string F(IPointEntity p) => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z);
    private static string F(IVectorEntity v) => string.Format(CultureInfo.InvariantCulture, "<{0:0.###}, {1:0.###}, {2:0.###}>", v.X, v.Y, v.Z);
    /// <summary>
    /// Same rounding for a single number: 5.0 prints as 5 and 12.56637 as 12.566.
    /// </summary>
    private static string F(double d) => d.ToString("0.###", CultureInfo.InvariantCulture);
    /// <summary>
    /// Wraps a new kernel vector in a VectorHost but returns it as IVectorEntity, so callers that
    /// need host members such as AngleAboutAxis or ToJson cast it back.
    /// </summary>
    private static IVectorEntity V(double x, double y, double z) => new VectorHost(Vector.by_coordinates(x, y, z));

    // 014 on the kernel stand-in: points, vectors, planes and coordinate systems through their hosts.
    private static void PointsVectorsPlanes()
    {
        // With p = (1, 2, 3) and v = (3, 4, 0), adding gives (4, 6, 3) and subtracting gives (-2,
        // -2, 3). The length of v is 5 and its normalized form is (0.6, 0.8, 0).
        var p = PointHost.ByXYZ(1, 2, 3);
        var v = V(3, 4, 0);
        Console.WriteLine("point " + F(p) + " translated by " + F(v) + " = " + F(p.Add(v)) + ", minus it = " + F(p.Subtract(v)));
        Console.WriteLine("vector length " + F(v.Length) + ", normalized " + F(v.Normalized()) + ", reversed " + F(v.Reverse()));
        // x × v = (1, 0, 0) × (3, 4, 0) = (0, 0, 4) and x · v = 3; z serves as the axis for the
        // signed angle and the rotation.
        var x = V(1, 0, 0);
        var z = V(0, 0, 1);
        Console.WriteLine("x cross " + F(v) + " = " + F(x.Cross(v)) + ", dot = " + F(x.Dot(v)) + ", angle = " + F(x.AngleBetween(v)) +
                          ", about z = " + F(((VectorHost)x).AngleAboutAxis(v, z)));
        // Scale(2) doubles v to (6, 8, 0), and Scale(1, 2, 3) scales each axis separately to (3,
        // 8, 0).
        Console.WriteLine("rotated 90 about z " + F(v.Rotate(z, 90)) + ", scaled 2 " + F(v.Scale(2)) + ", scaled (1, 2, 3) " + F(v.Scale(1, 2, 3)));
        // The plane sits at (0, 0, 5), with a normal of length 2 and an x axis along y.
        // PointHost.Point and VectorHost.FromEntity hand the underlying kernel objects to the
        // kernel constructor, and Offset(2) moves the plane a distance of 2 along its normal.
        var plane = new PlaneHost(Plane.by_origin_normal_x_axis(PointHost.ByXYZ(0, 0, 5).Point, VectorHost.FromEntity(V(0, 0, 2)), VectorHost.FromEntity(V(0, 1, 0))));
        Console.WriteLine("plane origin " + F(plane.Origin) + " normal " + F(plane.Normal) + " x " + F(plane.XAxis) + " y " + F(plane.YAxis) +
                          ", offset 2: origin " + F(plane.Offset(2).Origin));
        Console.WriteLine("x rotated 90 about the plane " + F(x.Rotate(plane, 90)));
        var cs = plane.ToCoordinateSystem();
        Console.WriteLine("x transformed by the plane's coordinate system " + F(x.Transform(cs)));
    }

    // Curves through LineHost, ArcHost, CircleHost and PolyCurveHost.
    private static void Curves()
    {
        // A 3-4-5 line: its length is 5, parameter 0.5 falls at the midpoint (1.5, 2, 0), and the
        // tangent points along (3, 4, 0).
        var line = LineHost.ByStartPointEndPoint(PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(3, 4, 0));
        Console.WriteLine("line length " + F(line.Length) + " from " + F(line.StartPoint) + " to " + F(line.EndPoint) + ", at 0.5 " +
                          F(line.PointAtParameter(0.5)) + " tangent " + F(line.TangentAtParameter(0.5)) + ", reversed starts at " + F(line.Reverse().StartPoint));
        // Three points on the unit circle that pass through (0, 1, 0) give the upper half circle:
        // centre (0, 0, 0), radius 1, length π ≈ 3.142. Reversing swaps the ends, so the reversed
        // arc runs from (-1, 0, 0) to (1, 0, 0).
        var arc = new ArcHost(Arc.by_three_points(PointHost.ByXYZ(1, 0, 0).Point, PointHost.ByXYZ(0, 1, 0).Point, PointHost.ByXYZ(-1, 0, 0).Point));
        Console.WriteLine("arc center " + F(arc.CenterPoint) + " radius " + F(arc.Radius) + " start angle " + F(arc.StartAngle) + " sweep " + F(arc.SweepAngle) +
                          " length " + F(arc.Length) + ", at 0.5 " + F(arc.PointAtParameter(0.5)) + " tangent " + F(arc.TangentAtParameter(0.5)) +
                          ", reversed " + F(arc.Reverse().StartPoint) + " to " + F(arc.Reverse().EndPoint));
        // A circle of radius 2 about (1, 1, 0) is closed and has length 4π ≈ 12.566.
        var circle = new CircleHost(Circle.by_center_point_radius(PointHost.ByXYZ(1, 1, 0).Point, 2));
        Console.WriteLine("circle center " + F(circle.CenterPoint) + " radius " + F(circle.Radius) + " length " + F(circle.Length) + " closed " + circle.IsClosed +
                          ", at 0.25 " + F(circle.PointAtParameter(0.25)) + " tangent " + F(circle.TangentAtParameter(0.25)));
        // As straight segments (0, 0, 0)→(2, 0, 0) and (2, 0, 0)→(2, 1, 0), the path has a length
        // of 2 + 1 = 3.
        var points = new IPointEntity[] { PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(2, 0, 0), PointHost.ByXYZ(2, 1, 0) };
        // PointListFromIPointEntityArray turns the host points into the kernel point list that
        // PolyCurve.by_points takes.
        var polyCurve = new PolyCurveHost(PolyCurve.by_points(PointHost.PointListFromIPointEntityArray(points)));
        Console.WriteLine("polycurve of " + polyCurve.NumberOfCurves + " curves, length " + F(polyCurve.Length) + ", points " + string.Join(" ", Array.ConvertAll(polyCurve.Points, F)) +
                          ", at 0.5 " + F(polyCurve.PointAtParameter(0.5)) + ", reversed " + F(polyCurve.Reverse().StartPoint) + " to " + F(polyCurve.Reverse().EndPoint));
        // Three collinear points fix no circle, so this constructor is expected to throw; the
        // catch prints the exception's type and message instead of ending the run.
        try
        {
            new ArcHost(Arc.by_three_points(PointHost.ByXYZ(0, 0, 0).Point, PointHost.ByXYZ(1, 1, 1).Point, PointHost.ByXYZ(2, 2, 2).Point));
        }
        catch (Exception e)
        {
            Console.WriteLine("arc through collinear points: " + e.GetType().Name + ": " + e.Message);
        }
    }

    // Bounding boxes of a point set and of a curve.
    private static void BoundingBoxes()
    {
        // The three points span x 0..3, y 0..5 and z −2..1, so the box runs from (0, 0, −2) to (3,
        // 5, 1). The point (1, 1, 0) lies inside it, and (4, 1, 0) lies past the maximum x.
        var points = new IGeometryEntity[] { PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(1, 5, -2), PointHost.ByXYZ(3, 1, 1) };
        // GeometryListFromIGeometryEntityArray converts the host entities into the kernel list
        // that by_geometry needs.
        var ofPoints = new BoundingBoxHost(BoundingBox.by_geometry(GeometryHost.GeometryListFromIGeometryEntityArray(points)));
        Console.WriteLine("box of points " + F(ofPoints.MinPoint) + " " + F(ofPoints.MaxPoint) + ", contains (1, 1, 0) " + ofPoints.Contains(PointHost.ByXYZ(1, 1, 0)) +
                          ", (4, 1, 0) " + ofPoints.Contains(PointHost.ByXYZ(4, 1, 0)));
        // The upper half of the unit circle covers y from 0 to 1, so the test points (0, 0.5, 0)
        // and (0, −0.5, 0) fall on either side of its lower edge at y = 0.
        var arc = new ArcHost(Arc.by_three_points(PointHost.ByXYZ(1, 0, 0).Point, PointHost.ByXYZ(0, 1, 0).Point, PointHost.ByXYZ(-1, 0, 0).Point));
        var ofArc = new BoundingBoxHost(BoundingBox.by_geometry(GeometryHost.GeometryFromIGeometryEntity(arc)));
        Console.WriteLine("box of the arc " + F(ofArc.MinPoint) + " " + F(ofArc.MaxPoint) + ", contains (0, 0.5, 0) " + ofArc.Contains(PointHost.ByXYZ(0, 0.5, 0)) +
                          ", (0, -0.5, 0) " + ofArc.Contains(PointHost.ByXYZ(0, -0.5, 0)));
    }

    // A point, a line, a circle, an ellipse and a helix fill a render package; a circle and a cuboid are drawn as instances.
    private static void Tessellation()
    {
        // One parameter set serves every item: tolerance 0.1 and a scale factor of 10.
        var parameters = new TessellationParameters { Tolerance = 0.1, ScaleFactor = 10 };
        // Each entry pairs an output label with an item typed as IGraphicItem, so the loop handles
        // all five kinds the same way.
        var items = new (string, IGraphicItem)[]
        {
            ("point", PointHost.ByXYZ(1, 2, 3)),
            ("line", LineHost.ByStartPointEndPoint(PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(1, 1, 0))),
            ("circle", new CircleHost(Circle.by_center_point_radius(PointHost.ByXYZ(0, 0, 0).Point, 1))),
            ("ellipse", new EllipseHost(Ellipse.by_plane_radii(Plane.by_origin_normal_x_axis(Point.by_coordinates(5, 0, 0), Vector.by_coordinates(0, 0, 1), Vector.by_coordinates(1, 0, 0)), 3, 2))),
            ("helix", new HelixHost(Helix.by_axis(Point.by_coordinates(0, 0, 0), Vector.by_coordinates(0, 0, 1), Point.by_coordinates(1, 0, 0), 1, 2))),
        };
        foreach (var (name, item) in items)
        {
            // A new package for each item keeps every printed summary to that item's own vertices.
            var package = new ConsoleRenderPackage();
            item.Tessellate(package, parameters);
            Console.WriteLine(name + " tessellated: " + package);
        }
        // These items add a base tessellation and then an instance that places it. Each label is
        // also passed as the third argument to AddInstance.
        var instanced = new (string, IInstanceableGraphicItem)[]
        {
            ("circle", new CircleHost(Circle.by_center_point_radius(PointHost.ByXYZ(1, 2, 3).Point, 2))),
            ("cuboid", new CuboidHost(Cuboid.by_lengths(Point.by_coordinates(1, 2, 3), 2, 4, 6))),
        };
        foreach (var (name, item) in instanced)
        {
            var package = new ConsoleRenderPackage();
            // The base and the instance go into the same package, so ToString shows the vertex
            // ranges and matrices that both calls record.
            item.AddBaseTessellation(package, parameters);
            item.AddInstance(package, parameters, name);
            Console.WriteLine(name + " drawn as an instance: " + package);
        }
    }

    // The hosts' JSON at scale 10 and their readers back at the same scale.
    private static void Json()
    {
        // Writers and readers get the same scale, so a round trip should return the original
        // coordinates; the printed values and the IsAlmostEqualTo results show whether it does.
        const double scale = 10;
        var point = PointHost.ByXYZ(1, 2, 3);
        // Kept as VectorHost so that ToJson and IsAlmostEqualTo are called on the host.
        var vector = (VectorHost)V(0, 0.5, 1);
        var line = LineHost.ByStartPointEndPoint(PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(3, 4, 0));
        var arc = new ArcHost(Arc.by_three_points(PointHost.ByXYZ(1, 0, 0).Point, PointHost.ByXYZ(0, 1, 0).Point, PointHost.ByXYZ(-1, 0, 0).Point));
        var circle = new CircleHost(Circle.by_center_point_radius(PointHost.ByXYZ(1, 1, 0).Point, 2));

        string json = point.ToJson(scale);
        // FromJsonPoint parses back to a kernel point, which is wrapped again before it is
        // compared with the original.
        var pointBack = new PointHost(PointHost.FromJsonPoint(JToken.Parse(json), scale));
        Console.WriteLine("point " + json + " reads back " + F(pointBack) + " equal " + point.IsAlmostEqualTo(pointBack));
        json = vector.ToJson(scale);
        var vectorBack = new VectorHost(VectorHost.FromJsonImp(JToken.Parse(json), scale));
        Console.WriteLine("vector " + json + " reads back " + F(vectorBack) + " equal " + vector.IsAlmostEqualTo(vectorBack));
        json = line.ToJson(scale);
        // WrapAsEntity picks a host for the kernel object read back, and GetType().Name shows
        // which host it chose.
        var lineBack = (ICurveEntity)GeometryHost.WrapAsEntity(LineHost.FromJsonLine(JToken.Parse(json), scale));
        Console.WriteLine("line " + json + " reads back " + lineBack.GetType().Name + " " + F(lineBack.StartPoint) + " to " + F(lineBack.EndPoint));
        json = arc.ToJson(scale);
        // The arc is read back with the circle reader. The type name, ends and midpoint show
        // whether the result is still an arc from (1, 0, 0) over (0, 1, 0) to (-1, 0, 0).
        var arcBack = (ICurveEntity)GeometryHost.WrapAsEntity(CircleHost.FromJsonCircle(JToken.Parse(json), scale));
        Console.WriteLine("arc " + json + " reads back " + arcBack.GetType().Name + " " + F(arcBack.StartPoint) + " through " + F(arcBack.PointAtParameter(0.5)) + " to " + F(arcBack.EndPoint));
        json = circle.ToJson(scale);
        var circleBack = (ICircleEntity)GeometryHost.WrapAsEntity(CircleHost.FromJsonCircle(JToken.Parse(json), scale));
        Console.WriteLine("circle " + json + " reads back " + circleBack.GetType().Name + " center " + F(circleBack.CenterPoint) + " radius " + F(circleBack.Radius));
        var cuboid = new CuboidHost(Cuboid.by_lengths(Point.by_coordinates(1, 2, 3), 2, 4, 6));
        // The wrapped result is cast straight to CuboidHost, so if WrapAsEntity chose another host
        // the cast would throw InvalidCastException.
        var cuboidBack = (CuboidHost)GeometryHost.WrapAsEntity(CuboidHost.FromJsonCuboid(JToken.Parse(cuboid.ToJson(scale)), scale));
        Console.WriteLine("cuboid JSON reads back " + cuboidBack.GetType().Name + " width " + F(cuboidBack.Width) + " length " + F(cuboidBack.Length) +
                          " height " + F(cuboidBack.Height) + " centroid " + F(cuboidBack.Centroid()) + ", first vertex " + F(((ITopologyEntity)cuboidBack).Vertices[0].PointGeometry));
        var sphere = new SphereHost(Sphere.by_center_point_radius(Point.by_coordinates(1, 2, 3), 2));
        var sphereBack = (SphereHost)GeometryHost.WrapAsEntity(SphereHost.FromJsonSphere(JToken.Parse(sphere.ToJson(scale)), scale));
        Console.WriteLine("sphere JSON reads back " + sphereBack.GetType().Name + " center " + F(sphereBack.CenterPoint) + " radius " + F(sphereBack.Radius));
        var cylinder = new CylinderHost(Cylinder.by_radius_height(CoordinateSystem.identity(), 1, 3));
        var cylinderBack = (CylinderHost)GeometryHost.WrapAsEntity(CylinderHost.FromJsonCylinder(JToken.Parse(cylinder.ToJson(scale)), scale));
        Console.WriteLine("cylinder JSON reads back " + cylinderBack.GetType().Name + " from " + F(cylinderBack.StartPoint) + " to " + F(cylinderBack.EndPoint) +
                          " radius " + F(cylinderBack.Radius));
        var cone = new ConeHost(Cone.by_points_radii(Point.by_coordinates(0, 0, 0), Point.by_coordinates(0, 0, 4), 2, 1));
        var coneBack = (ConeHost)GeometryHost.WrapAsEntity(ConeHost.FromJsonCone(JToken.Parse(cone.ToJson(scale)), scale));
        Console.WriteLine("cone JSON reads back " + coneBack.GetType().Name + " from " + F(coneBack.StartPoint) + " to " + F(coneBack.EndPoint) +
                          " radii " + F(coneBack.StartRadius) + " and " + F(coneBack.EndRadius));
        // Same three points as in BoundingBoxes, so the box should read back as (0, 0, −2) to (3,
        // 5, 1).
        var points = new IGeometryEntity[] { PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(1, 5, -2), PointHost.ByXYZ(3, 1, 1) };
        var box = new BoundingBoxHost(BoundingBox.by_geometry(GeometryHost.GeometryListFromIGeometryEntityArray(points)));
        json = box.ToJson(scale);
        var boxBack = new BoundingBoxHost(BoundingBoxHost.FromJsonImp(JToken.Parse(json), scale));
        Console.WriteLine("bounding box " + json + " reads back " + F(boxBack.MinPoint) + " " + F(boxBack.MaxPoint));
        // The frame's x axis is (0, 1, 0) and its y axis is (−1, 0, 0), a quarter turn about z, so
        // width 4 and length 2 are laid out along those axes in the frame at (1, 1, 2).
        var rectangle = new RectangleHost(Rectangle.by_width_length(CoordinateSystem.by_origin_vectors(Point.by_coordinates(1, 1, 2), Vector.by_coordinates(0, 1, 0), Vector.by_coordinates(-1, 0, 0)), 4, 2));
        json = rectangle.ToJson(scale);
        var rectangleBack = new RectangleHost(RectangleHost.FromJsonRectangle(JToken.Parse(json), scale));
        Console.WriteLine("rectangle " + json + " reads back width " + F(rectangleBack.Width) + " height " + F(rectangleBack.Height) + " corners " + string.Join(" ", Array.ConvertAll(rectangleBack.Corners(), F)));
        // The line runs from (3, 0, 0) to (1, 0, 0), where the half-circle arc starts, so the two
        // join end to start within the 0.001 tolerance. The using declaration frees the list when
        // the method returns.
        using var segments = new CurveList(2) { Line.by_start_point_end_point(Point.by_coordinates(3, 0, 0), Point.by_coordinates(1, 0, 0)), arc.Curve };
        json = new PolyCurveHost(PolyCurve.by_joined_curves(segments, 0.001)).ToJson(scale);
        var polyCurveBack = new PolyCurveHost(PolyCurveHost.FromJsonCompositeCurve(JToken.Parse(json), scale));
        // Each segment read back prints its host type and ends, showing whether the line and the
        // arc survive the round trip as separate curves.
        Console.WriteLine("polycurve " + json + " reads back " + string.Join(", ", Array.ConvertAll(polyCurveBack.Curves(), c => c.GetType().Name + " " + F(c.StartPoint) + " to " + F(c.EndPoint))));
    }

    // Solids through their hosts, and their faces, edges and vertices.
    private static void Solids()
    {
        // A 2 × 4 × 6 cuboid has volume 48 and surface area 2·(8 + 24 + 12) = 88.
        var cuboid = new CuboidHost(Cuboid.by_lengths(Point.by_coordinates(1, 2, 3), 2, 4, 6));
        Console.WriteLine("cuboid width " + F(cuboid.Width) + " length " + F(cuboid.Length) + " height " + F(cuboid.Height) + ": volume " + F(cuboid.Volume) +
                          " area " + F(cuboid.Area) + " centroid " + F(cuboid.Centroid()) + ", " + Counts(cuboid));
        // Faces, edges and vertices are reached through the ITopologyEntity interface.
        ITopologyEntity topology = cuboid;
        IFaceEntity top = topology.Faces[0];
        // SurfaceGeometry returns an interface, and the cast to SurfaceHost exposes the kernel
        // surface whose area is printed. Depending on which face comes first, that area is 8, 12
        // or 24.
        var topSurface = (SurfaceHost)top.SurfaceGeometry();
        Console.WriteLine("  its first face: " + top.Edges.Length + " edges, vertices " + string.Join(" ", Array.ConvertAll(top.Vertices, v => F(v.PointGeometry))) +
                          ", surface area " + F(topSurface.Surface.area()) + ", parent " + ((FaceHost)top).ParentGeometry.GetType().Name);
        IEdgeEntity edge = topology.Edges[0];
        // On a closed box every edge borders two faces and has length 2, 4 or 6.
        Console.WriteLine("  its first edge: " + edge.CurveGeometry.GetType().Name + " from " + F(edge.StartVertex.PointGeometry) + " to " + F(edge.EndVertex.PointGeometry) +
                          ", length " + F(edge.CurveGeometry.Length) + ", " + edge.AdjacentFaces.Length + " adjacent faces");
        // Each corner of a box meets three edges and three faces.
        IVertexEntity vertex = topology.Vertices[0];
        Console.WriteLine("  its first vertex: " + F(vertex.PointGeometry) + ", " + vertex.AdjacentEdges.Length + " edges, " + vertex.AdjacentFaces.Length + " faces");

        // Radius 2 gives volume 32π/3 ≈ 33.51 and area 16π ≈ 50.265, with the centre at (0, 0, 1).
        var sphere = new SphereHost(Sphere.by_center_point_radius(Point.by_coordinates(0, 0, 1), 2));
        Console.WriteLine("sphere center " + F(sphere.CenterPoint) + " radius " + F(sphere.Radius) + ": volume " + F(sphere.Volume) + " area " + F(sphere.Area) +
                          " centroid " + F(sphere.Centroid()) + ", " + Counts(sphere));
        // Radius 1 and height 3 give volume 3π ≈ 9.425 and area 2π + 6π = 8π ≈ 25.133. The edge
        // list then shows which curves bound the faces.
        var cylinder = new CylinderHost(Cylinder.by_radius_height(CoordinateSystem.identity(), 1, 3));
        ITopologyEntity cylinderTopology = cylinder;
        Console.WriteLine("cylinder radius " + F(cylinder.Radius) + " height " + F(cylinder.Height) + ": volume " + F(cylinder.Volume) + " area " + F(cylinder.Area) +
                          " centroid " + F(cylinder.Centroid()) + ", " + Counts(cylinder) + "; its edges are " +
                          string.Join(", ", Array.ConvertAll(cylinderTopology.Edges, e => e.CurveGeometry.GetType().Name + " of length " + F(e.CurveGeometry.Length))));
        // A frustum with radii 2 and 1 over height 4 has volume π·4/3·(4 + 2 + 1) = 28π/3 ≈
        // 29.322, and its axis runs from (0, 0, 0) to (0, 0, 4).
        var cone = new ConeHost(Cone.by_points_radii(Point.by_coordinates(0, 0, 0), Point.by_coordinates(0, 0, 4), 2, 1));
        Console.WriteLine("cone from " + F(cone.StartPoint) + " to " + F(cone.EndPoint) + " radii " + F(cone.StartRadius) + " and " + F(cone.EndRadius) +
                          " (ratio " + F(cone.RadiusRatio) + ") height " + F(cone.Height) + " axis " + F(cone.Axis) + ": volume " + F(cone.Volume) +
                          " area " + F(cone.Area) + " centroid " + F(cone.Centroid()) + ", " + Counts(cone));
    }

    /// <summary>
    /// Summarises a topology as face, edge and vertex counts; for a box those are 6, 12 and 8.
    /// </summary>
    private static string Counts(ITopologyEntity t) => t.Faces.Length + " faces, " + t.Edges.Length + " edges, " + t.Vertices.Length + " vertices";

    // The planar patch of a polygon, a poly-surface; PolygonHost and RectangleHost.
    private static void Surfaces()
    {
        // An L-shaped hexagon in the z = 0 plane: a 4 × 1 strip plus a 2 × 2 block on its right,
        // with area 8 and perimeter 4 + 3 + 2 + 2 + 2 + 1 = 14. The point (3, 2, 0) falls inside
        // the block, and (1, 2, 0) falls in the notch outside.
        var corners = new IPointEntity[] { PointHost.ByXYZ(0, 0, 0), PointHost.ByXYZ(4, 0, 0), PointHost.ByXYZ(4, 3, 0), PointHost.ByXYZ(2, 3, 0), PointHost.ByXYZ(2, 1, 0), PointHost.ByXYZ(0, 1, 0) };
        var polygon = new PolygonHost(Polygon.by_points(PointHost.PointListFromIPointEntityArray(corners)));
        Console.WriteLine("polygon corners " + string.Join(" ", Array.ConvertAll(polygon.Corners(), F)) + ", center " + F(polygon.Center()) + ", plane deviation " +
                          F(polygon.PlaneDeviation) + ", plane normal " + F(polygon.Plane.Normal) + ", contains (3, 2, 0) " + polygon.ContainmentTest(PointHost.ByXYZ(3, 2, 0)) +
                          ", (1, 2, 0) " + polygon.ContainmentTest(PointHost.ByXYZ(1, 2, 0)) + ", length " + F(polygon.Length));
        // Patching the polygon's outline gives a planar surface, expected to have area 8 and
        // perimeter 14 over six curves.
        var patch = new SurfaceHost(Surface.by_patch(polygon.PolyCurve));
        // The perimeter curve list is disposed when the block ends.
        using (var perimeter = patch.Surface.perimeter_curves())
        {
            Console.WriteLine("patch of the polygon: area " + F(patch.Surface.area()) + ", perimeter " + F(patch.Surface.perimeter()) + " in " + perimeter.Count + " curves, " +
                              patch.Faces.Length + " face, " + patch.Edges.Length + " edges, " + patch.Vertices.Length + " vertices");
        }
        var rectangle = new RectangleHost(Rectangle.by_width_length(CoordinateSystem.by_origin_vectors(Point.by_coordinates(1, 1, 2), Vector.by_coordinates(0, 1, 0), Vector.by_coordinates(-1, 0, 0)), 4, 2));
        Console.WriteLine("rectangle width " + F(rectangle.Width) + " height " + F(rectangle.Height) + " corners " + string.Join(" ", Array.ConvertAll(rectangle.Corners(), F)) +
                          ", center " + F(rectangle.Center()));
        // A 1 × 2 × 3 box splits into six faces of areas 2, 2, 3, 3, 6 and 6, totalling 22, with
        // 12 edges and 8 vertices.
        var box = new PolySurfaceHost(PolySurface.by_solid(Cuboid.by_lengths(1, 2, 3)));
        Console.WriteLine("poly-surface of a 1 x 2 x 3 cuboid: " + box.SurfaceCount() + " surfaces (areas " +
                          string.Join(" ", Array.ConvertAll(box.Surfaces(), s => F(((SurfaceHost)s).Surface.area()))) + ", in all " + F(box.PolySurface.area()) + "), " +
                          box.EdgeCount() + " edges, " + box.VertexCount() + " vertices");
    }

    // A solid tessellated into a render package; the panels of a panel surface.
    private static void SolidTessellationAndPanels()
    {
        var package = new ConsoleRenderPackage();
        // The package is created on its own, so its summary shows only the unit sphere's output.
        new SphereHost(Sphere.by_center_point_radius(Point.by_coordinates(0, 0, 0), 1)).Tessellate(package, new TessellationParameters { Tolerance = 0.1, ScaleFactor = 10 });
        Console.WriteLine("sphere tessellated: " + package);

        var square = Surface.by_patch(Rectangle.by_width_length(4, 2));
        var panels = new PanelSurfaceHost(PanelSurface.by_diamond_panels(square, 2, 1));
        Console.WriteLine("diamond panels of a 4 x 2 patch in 2 x 1 cells: " + panels.NumPanels + " panels, " + panels.NumVertices + " vertices, vertex counts " +
                          string.Join(" ", panels.GetNumPanelVertices(null)));
        // Panels 3 and 4 are requested together. The loop assumes that both result arrays follow
        // the order of asked, so points[i] and vertices[i] belong to asked[i].
        int[] asked = { 3, 4 };
        var points = panels.GetPanelPoints(asked);
        var vertices = panels.GetPanelVertices(asked);
        for (int i = 0; i < asked.Length; i++)
        {
            Console.WriteLine("  panel " + asked[i] + ": points " + string.Join(" ", Array.ConvertAll(points[i], F)) + ", vertices " +
                              string.Join(" ", Array.ConvertAll(vertices[i], v => F(v.PointGeometry))) + ", its polygon's corners " +
                              string.Join(" ", Array.ConvertAll(panels.GetPanelPolygon(new[] { asked[i] })[0].Corners(), F)));
        }
        var outline = new ConsoleRenderPackage();
        // Default tessellation parameters are used here, unlike the explicit ones earlier.
        panels.Tessellate(outline, new TessellationParameters());
        Console.WriteLine("panels tessellated: " + outline);
    }

    // 003: two frames made by the nodes and baked into the running SAP2000 model.
    private static void Sap2000Frames()
    {
        // A vertical column 3 long from the origin and a beam 5 long along x at height 3 share the
        // point (0, 0, 3). The second argument is a string passed through as given.
        var column = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 0), DSPoint.ByCoordinates(0, 0, 3)), "COL300");
        var beam = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 3), DSPoint.ByCoordinates(5, 0, 3)), "BEAM200");
        // Each frame is baked separately, and the loop then lists every frame held by the static
        // model.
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
        // Five vertices as flat x, y, z triples: v0 (0, 0, 0), v1 (1, 0, 0), v2 (1, 1, 0), v3 (0,
        // 1, 0) and v4 (2, 0, 0).
        using var vertices = new DoubleList { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0, 2, 0, 0 };
        // Three triangles by vertex index: (0, 1, 2) and (2, 3, 0) cover the unit square, and (1,
        // 4, 2) is the triangle to its right. The total area is 1 + 0.5 = 1.5.
        using var indices = new SizeTList { 0, 1, 2, 2, 3, 0, 1, 4, 2 };
        // Triangles 0 and 1 form one pair, the two halves of the square.
        using var quadPairs = new SizeTList { 0, 1 };
        // The three lists are disposed when this method returns, after the mesh has been built
        // from them.
        return Mesh.by_vertices_and_indices_quadpairs(vertices, indices, quadPairs);
    }

    // 014 over 010, the meshes: counts, triangles, area, a transform and the JSON with the quad rebuilt.
    private static void Meshes()
    {
        // The sample should report 5 vertices, 3 triangles and area 1.5; among them the triangles
        // have 7 distinct edges.
        using var mesh = new MeshHost(SampleMesh());
        Console.WriteLine($"mesh: {mesh.VertexCount} vertices, {mesh.EdgeCount} edges, {mesh.TriangleCount} triangles, area {mesh.Area}");
        Console.WriteLine("mesh triangles: " + string.Join(" ", mesh.TrianglesAsNineNumbers));
        // Translate returns a new host that is disposed on its own, and every vertex it lists has
        // z = 5.
        using var moved = (MeshHost)mesh.Translate(0, 0, 5);
        Console.WriteLine("mesh translated by (0, 0, 5): " + string.Join(" ", moved.VerticesAsThreeNumbers));
        // Scale 1 writes coordinates unscaled.
        Console.WriteLine("mesh JSON: " + mesh.ToJson(1));
    }

    // 014 over 010, the T-splines: a box and a plane, their counts, one vertex moved, the tsm in the JSON.
    private static void TSplines()
    {
        // The origin point is used by both T-spline surfaces and disposed with them at the end of
        // the method.
        using var center = Point.by_coordinates(0, 0, 0);
        using var box = new TSplineSurfaceHost(TSplineSurface.by_box_lengths(center, 2, 2, 2, 2, 2, 2));
        Console.WriteLine($"T-spline box: {box.VerticesCount} vertices, {box.EdgesCount} edges, {box.FacesCount} faces, " +
                          $"{box.StarPointVertices.Length} star points; {box}");

        using var normal = Vector.by_coordinates(0, 0, 1);
        using var min = Point.by_coordinates(0, 0, 0);
        using var max = Point.by_coordinates(2, 1, 0);
        // The plane spans from min (0, 0, 0) to max (2, 1, 0) about the origin, with z as its
        // normal.
        using var plane = new TSplineSurfaceHost(TSplineSurface.by_plane_origin_normal(center, normal, min, max, 2, 1));
        Console.WriteLine($"T-spline plane: {plane.VerticesCount} vertices, {plane.EdgesCount} edges ({plane.BorderEdges.Length} on the border), {plane.FacesCount} faces, " +
                          $"face 0 has {plane.FaceByIndex(0).Sides} sides");
        // Vertex 4 is the one moved, so its index, position and valence are printed first for
        // comparison.
        var vertex = plane.VertexByIndex(4);
        var p = ((IVertexEntity)vertex).PointGeometry;
        Console.WriteLine($"T-spline vertex {vertex.Index} at ({p.X}, {p.Y}, {p.Z}), valence {vertex.Valence}");
        using var up = new VectorHost(Vector.by_coordinates(0, 0, 1));
        // The moved result is a separate host, disposed on its own; the vector and the false flag
        // are passed as given.
        using var pulled = (TSplineSurfaceHost)plane.MoveVertices(new[] { vertex }, up, false);
        Console.WriteLine("T-spline JSON after moving vertex 4 up: " + pulled.ToJson(1));
        // The JSON is written again and parsed back through FromJsonTSM at the same scale of 1,
        // and vertex 4's position shows whether the move survived the round trip.
        using var back = new TSplineSurfaceHost(TSplineSurfaceHost.FromJsonTSM(JToken.Parse(pulled.ToJson(1)), 1));
        Console.WriteLine($"T-spline JSON read back: {back.VerticesCount} vertices, {back.FacesCount} faces, vertex 4 at {F(((IVertexEntity)back.VertexByIndex(4)).PointGeometry)}");
        var package = new ConsoleRenderPackage();
        // The box, not the plane, is tessellated, with default parameters.
        box.Tessellate(package, new TessellationParameters());
        Console.WriteLine("T-spline box tessellated: " + package);
        // The vertex fetched before the move belongs to plane; its adjacent edges print as
        // start-end index pairs and its faces as indices.
        Console.WriteLine($"T-spline plane topology: {plane.Vertices.Length} vertices, {plane.Edges.Length} edges, {plane.Faces.Length} faces; vertex 4 has edges " +
                          string.Join(" ", vertex.AdjacentEdges.Select(e => e.StartVertex.Index + "-" + e.EndVertex.Index)) + " and faces " + string.Join(" ", vertex.AdjacentFaces.Select(f => f.Index)));
    }

    // 010's exporter and importers: geometry and meshes written to files in the stand-in's text form and read back.
    private static void ImportExport()
    {
        // Files go under a Geometry folder in the temp directory; CreateDirectory does nothing if
        // the folder already exists.
        string folder = Path.Combine(Path.GetTempPath(), "Geometry");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, "export.txt");
        using var point = Point.by_coordinates(1, 2, 3);
        using var center = Point.by_coordinates(0, 0, 0);
        using var line = Line.by_start_point_end_point(center, point);
        using var box = TSplineSurface.by_box_lengths(center, 1, 1, 1, 1, 1, 1);
        // The file name goes in as its UTF-8 bytes in a UByteList. The point, the line to (1, 2,
        // 3) and the unit T-spline box are exported together at scale 10.
        using (var name = new UByteList(Encoding.UTF8.GetBytes(file)))
        using (var geometry = new GeometryList(3) { point, line, box })
            ASMExporter.export_geometry(name, geometry, 10);
        // Only the first two lines of the written file are echoed.
        Console.WriteLine($"exported {file} at scale 10: " + string.Join(" | ", File.ReadLines(file).Take(2)) + " | ...");
        // The same file is read back at scale 10. Each item is printed as its ends if it is a
        // curve, otherwise as its position if it is a point, otherwise with ToString.
        using (var name = new UByteList(Encoding.UTF8.GetBytes(file)))
        using (var imported = ASMImporter.load_sat(name, 10, 1))
            foreach (var entity in GeometryHost.IGeometryArrayFromGeometryList(imported))
                Console.WriteLine($"imported {entity.GetType().Name}: " + (entity is ICurveEntity c ? F(c.StartPoint) + " to " + F(c.EndPoint) : entity is IPointEntity p ? F(p) : entity.ToString()));

        string meshFile = Path.Combine(folder, "meshes.txt");
        // Only SampleMesh's mesh is written, and the value export_meshes returns is printed as it
        // is.
        using (var meshes = new MeshList { SampleMesh() })
            Console.WriteLine("exported meshes to " + MeshExporter.export_meshes(meshFile, meshes));
        // Each imported mesh is wrapped in a MeshHost, and its counts, area and JSON can be
        // compared with the sample's area of 1.5.
        using (var meshes = AMTImporter.import_file(meshFile))
            foreach (var mesh in meshes.Select(m => new MeshHost(m)))
                Console.WriteLine($"imported mesh: {mesh.VertexCount} vertices, {mesh.TriangleCount} triangles, area {mesh.Area}, JSON {mesh.ToJson(1)}");
    }

    // 014 over 010, a mesh tessellated into a render package at scale 2.
    private static void MeshTessellation()
    {
        using var mesh = new MeshHost(SampleMesh());
        var package = new ConsoleRenderPackage();
        // ScaleFactor is 2 and no tolerance is set. The package counts triangle vertices, so three
        // triangles emitted once each would show 9.
        mesh.Tessellate(package, new TessellationParameters { ScaleFactor = 2 });
        Console.WriteLine("mesh tessellated: " + package);
    }

    // 014 over 010, an ellipse, an elliptical arc and a helix through their hosts; the ellipses' JSON at scale 10 read back.
    private static void EllipsesHelices()
    {
        // A plane through (1, 1, 0) with normal z and x axis along x, shared by the full ellipse
        // and the arc, and disposed at the end.
        using var plane = Plane.by_origin_normal_x_axis(Point.by_coordinates(1, 1, 0), Vector.by_coordinates(0, 0, 1), Vector.by_coordinates(1, 0, 0));
        // With radii 3 and 2, the usual perimeter approximation gives a length of π·(15 − √99) ≈
        // 15.865.
        var ellipse = new EllipseHost(Ellipse.by_plane_radii(plane, 3, 2));
        Console.WriteLine("ellipse center " + F(ellipse.CenterPoint) + " major " + F(ellipse.MajorAxis) + " minor " + F(ellipse.MinorAxis) +
                          ", at 0.25 " + F(ellipse.PointAtParameter(0.25)) + " length " + F(ellipse.Length));
        var arc = new EllipseArcHost(EllipseArc.by_plane_radii_angles(plane, 3, 2, 30, 90));
        Console.WriteLine("ellipse arc center " + F(arc.CenterPoint) + " plane normal " + F(arc.Plane.Normal) + " start " + F(arc.StartAngle) + " sweep " + F(arc.SweepAngle) +
                          ", at 0.5 " + F(arc.PointAtParameter(0.5)) + " length " + F(arc.Length));
        // Both curves go through the same writer and the same reader, FromJsonEllipse, so the
        // output shows whether the arc keeps its ends or comes back as a full ellipse.
        foreach (ICurveEntity curve in new ICurveEntity[] { ellipse, arc })
        {
            string json = ((CurveHost)curve).ToJson(10);
            var back = (ICurveEntity)GeometryHost.WrapAsEntity(EllipseHost.FromJsonEllipse(JToken.Parse(json), 10));
            Console.WriteLine(curve.GetType().Name + " " + json);
            Console.WriteLine("  reads back " + back.GetType().Name + " from " + F(back.StartPoint) + " to " + F(back.EndPoint) + " length " + F(back.Length));
        }
        // The axis runs through the origin along z and the start point is (2, 0, 0), so the
        // distance from the axis, the radius, is 2.
        var helix = new HelixHost(Helix.by_axis(Point.by_coordinates(0, 0, 0), Vector.by_coordinates(0, 0, 1), Point.by_coordinates(2, 0, 0), 1, 2));
        Console.WriteLine("helix angle " + F(helix.Angle) + " axis " + F(helix.AxisPoint) + " " + F(helix.AxisDirection) + " pitch " + F(helix.Pitch) +
                          " radius " + F(helix.Radius) + ", at 0.25 " + F(helix.PointAtParameter(0.25)) + " length " + F(helix.Length));
    }

    // A cuboid's first face: its loop, and the loop's coedges walked to their neighbours, edge and vertices.
    private static void LoopsAndCoEdges()
    {
        // The cuboid is built only to reach its first face.
        IFaceEntity face = ((ITopologyEntity)new CuboidHost(Cuboid.by_lengths(Point.by_coordinates(1, 2, 3), 2, 4, 6))).Faces[0];
        var loops = face.Loops;
        ILoopEntity loop = loops[0];
        // A rectangular face of a box has one outer loop, with one coedge for each of its four
        // bounding edges.
        var coedges = loop.CoEdges;
        Console.WriteLine($"cuboid face: {loops.Length} loop, external {loop.IsExternal}, its face has {loop.Face.Edges.Length} edges; " +
                          $"{coedges.Length} coedges, reversed " + string.Join(" ", coedges.Select(c => c.Reversed)));
        // The first coedge is compared with its edge; when Reversed is true, its ends run opposite
        // to the edge's.
        ICoEdgeEntity first = coedges[0];
        Console.WriteLine("  coedge " + F(first.StartVertex.PointGeometry) + " to " + F(first.EndVertex.PointGeometry) + ", its edge " +
                          F(first.Edge.StartVertex.PointGeometry) + " to " + F(first.Edge.EndVertex.PointGeometry));
        // Next should start where the first coedge ends, and Previous should end where it starts.
        // Partner is the coedge on the neighbouring face over the same edge.
        Console.WriteLine("  next starts at " + F(first.Next.StartVertex.PointGeometry) + ", previous ends at " + F(first.Previous.EndVertex.PointGeometry) +
                          ", partner " + F(first.Partner.StartVertex.PointGeometry) + " to " + F(first.Partner.EndVertex.PointGeometry) + " reversed " + first.Partner.Reversed);
    }

    // A T-spline plane's reflections added, read back and removed; the UVN frame of one of its vertices.
    private static void TSplineReflectionsAndFrames()
    {
        using var center = Point.by_coordinates(0, 0, 0);
        using var normal = Vector.by_coordinates(0, 0, 1);
        using var max = Point.by_coordinates(2, 1, 0);
        // The plane spans (0, 0, 0) to (2, 1, 0), with center also serving as the min corner.
        using var plane = new TSplineSurfaceHost(TSplineSurface.by_plane_origin_normal(center, normal, center, max, 2, 1));
        // A plane through the origin with normal x, used as the mirror for an axial reflection.
        using var across = Plane.by_origin_normal_x_axis(center, Vector.by_coordinates(1, 0, 0), Vector.by_coordinates(0, 1, 0));
        // One axial reflection is added, giving a new surface. Removing its reflections gives
        // another surface, whose reflection count is printed.
        var reflected = plane.AddReflections(new[] { new TSplineReflectionHost(TSplineReflection.by_axial(across)) }, false, 0);
        var reflection = reflected.Reflections[0];
        Console.WriteLine($"T-spline plane reflections: {reflected.Reflections.Length} added (radial {reflection.IsRadial}, across the plane through " +
                          F(reflection.Plane.Origin) + " normal " + F(reflection.Plane.Normal) + $"), {reflected.RemoveReflections().Reflections.Length} after removing");
        // The UVN frame is read from plane, not from the reflected surface, through the
        // ITSplineVertexEntity interface.
        var frame = ((ITSplineVertexEntity)plane.VertexByIndex(4)).UVNFrame;
        Console.WriteLine("T-spline vertex 4 UVN frame: at " + F(frame.Position) + ", U " + F(frame.U) + ", V " + F(frame.V) + ", N " + F(frame.Normal));
    }

    /// <summary>
    /// Builds a kernel point list from coordinate triples by way of host points, so the NURBS calls
    /// stay short.
    /// </summary>
    private static PointList Points(params (double, double, double)[] xyz) =>
        PointHost.PointListFromIPointEntityArray(Array.ConvertAll(xyz, p => (IPointEntity)PointHost.ByXYZ(p.Item1, p.Item2, p.Item3)));
    /// <summary>
    /// Joins numbers with spaces in the three-decimal format, so knots 0, 0, 1.5 print as 0 0 1.5.
    /// </summary>
    private static string F(double[] values) => string.Join(" ", Array.ConvertAll(values, F));

    // NURBS curves and surfaces through NurbsCurveHost and NurbsSurfaceHost, their JSON at scale 10 and the readers back.
    private static void Nurbs()
    {
        // A B-spline needs at least degree + 1 control points, so four points is the minimum for
        // degree 3.
        var curve = new NurbsCurveHost(BSplineCurve.by_control_points(Points((0, 0, 0), (1, 2, 0), (2, -2, 0), (3, 0, 0)), 3));
        Console.WriteLine("NURBS curve degree " + curve.Degree + " periodic " + curve.IsPeriodic + " rational " + curve.IsRational + ", control points " +
                          string.Join(" ", Array.ConvertAll(curve.ControlPoints(), F)) + ", knots " + F(curve.Knots()) + ", weights " + F(curve.Weights()));
        Console.WriteLine("  from " + F(curve.StartPoint) + " to " + F(curve.EndPoint) + ", at 0.5 " + F(curve.PointAtParameter(0.5)) +
                          " tangent " + F(curve.TangentAtParameter(0.5)) + ", length " + F(curve.Length));
        // Weights 1, √0.5, 1 with knots 0, 0, 0, 1, 1, 1 and degree 2 give the exact quarter of
        // the unit circle from (1, 0, 0) to (0, 1, 0). At parameter 0.5 the basis values are 0.25,
        // 0.5 and 0.25, so the weighted sum gives (√0.5, √0.5, 0) ≈ (0.707, 0.707, 0). The length
        // is π/2 ≈ 1.571.
        using (var weights = new DoubleList { 1, Math.Sqrt(0.5), 1 })
        using (var knots = new DoubleList { 0, 0, 0, 1, 1, 1 })
        {
            var quarter = new NurbsCurveHost(BSplineCurve.by_control_points_weights_knots(Points((1, 0, 0), (1, 1, 0), (0, 1, 0)), weights, knots, 2));
            Console.WriteLine("quarter circle by weights " + F(quarter.Weights()) + ": rational " + quarter.IsRational + ", at 0.5 " + F(quarter.PointAtParameter(0.5)) +
                              ", length " + F(quarter.Length));
            string json = quarter.ToJson(10);
            // The curve comes back through FromJsonBCurve at the same scale, and its midpoint is
            // printed to compare with the one above.
            var back = (ICurveEntity)GeometryHost.WrapAsEntity(NurbsCurveHost.FromJsonBCurve(JToken.Parse(json), 10));
            Console.WriteLine("  JSON " + json + " reads back " + back.GetType().Name + " at 0.5 " + F(back.PointAtParameter(0.5)));
        }
        try
        {
            // Two control points cannot carry degree 3, which needs at least four, so this call is
            // expected to throw and the catch reports it.
            BSplineCurve.by_control_points(Points((0, 0, 0), (1, 1, 0)), 3);
        }
        catch (Exception e)
        {
            Console.WriteLine("NURBS curve of degree 3 by 2 points: " + e.GetType().Name + ": " + e.Message);
        }

        // The six points come in pairs that share x (0, 1 and 2), forming three rows of two, with
        // the middle row lifted to z = 1.
        var surface = new NurbsSurfaceHost(BSplineSurface.by_control_points(Points((0, 0, 0), (0, 1, 0), (1, 0, 1), (1, 1, 1), (2, 0, 0), (2, 1, 0)), 3, 2, 2, 1));
        Console.WriteLine("NURBS surface degrees " + surface.DegreeU + " " + surface.DegreeV + ", " + surface.NumControlPointsU + " x " + surface.NumControlPointsV +
                          " control points " + string.Join(" ", surface.ControlPoints().SelectMany(row => row).Select(F)) + ", u knots " + F(surface.UKnots()) +
                          ", v knots " + F(surface.VKnots()) + ", weights " + string.Join(" ", surface.Weights().SelectMany(row => row).Select(F)));
        // The kernel surface is evaluated directly at (0.25, 0.5), and the results are wrapped in
        // hosts only for printing.
        Console.WriteLine("  at (0.25, 0.5) " + F(new PointHost(surface.Surface.point_at_parameter(0.25, 0.5))) + " normal " +
                          F(new VectorHost(surface.Surface.normal_at_parameter(0.25, 0.5))));
        string surfaceJson = surface.ToJson(10);
        var surfaceBack = (NurbsSurfaceHost)GeometryHost.WrapAsEntity(NurbsSurfaceHost.FromJsonBSurface(JToken.Parse(surfaceJson), 10));
        Console.WriteLine("  JSON " + surfaceJson + " reads back " + surfaceBack.GetType().Name + " at (0.25, 0.5) " +
                          F(new PointHost(surfaceBack.Surface.point_at_parameter(0.25, 0.5))));
        var surfacePackage = new ConsoleRenderPackage();
        // Scale factor 10 with the default tolerance.
        surface.Tessellate(surfacePackage, new TessellationParameters { ScaleFactor = 10 });
        Console.WriteLine("  tessellated: " + surfacePackage);
    }
}

// Plays the renderer's part for the example: counts what a graphic item adds and keeps the vertices, and the
// base tessellations' vertex ranges and the instance matrices placing them.
internal sealed class ConsoleRenderPackage : IRenderPackage, IInstancingRenderPackage
{
    /// <summary>
    /// Each point vertex is kept as formatted text, so ToString can list every point.
    /// </summary>
    private readonly System.Collections.Generic.List<string> points = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Line-strip vertices are kept as text, but only their count and the first and last are
    /// printed.
    /// </summary>
    private readonly System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
    /// <summary>
    /// The strip sizes passed to AddLineStripVertexCount, in call order.
    /// </summary>
    private readonly System.Collections.Generic.List<int> strips = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Triangle vertices are only counted, never stored.
    /// </summary>
    private int triangles;

    /// <summary>
    /// These report counts so far: line vertices, and triangle vertices rather than triangles, so
    /// three triangles read as 9.
    /// </summary>
    public int LineVertexCount => lines.Count;
    public int MeshVertexCount => triangles;

    private static string P(double x, double y, double z) => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
    public void AddPointVertex(double x, double y, double z) => points.Add(P(x, y, z));
    /// <summary>
    /// Colours, normals and UVs are accepted and dropped, since the summary shows only positions
    /// and counts.
    /// </summary>
    public void AddPointVertexColor(byte red, byte green, byte blue, byte alpha) { }
    public void AddLineStripVertex(double x, double y, double z) => lines.Add(P(x, y, z));
    public void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha) { }
    public void AddLineStripVertexCount(int n) => strips.Add(n);
    public void AddTriangleVertex(double x, double y, double z) => triangles++;
    public void AddTriangleVertexNormal(double x, double y, double z) { }
    public void AddTriangleVertexUV(double u, double v) { }
    public void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha) { }

    /// <summary>
    /// Records from the instancing calls as readable lines, in the order they arrive.
    /// </summary>
    private readonly System.Collections.Generic.List<string> instancing = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Records a base tessellation's vertex range under its id, printing the indices as passed.
    /// </summary>
    public void AddInstanceGuidForLineVertexRange(int startIndex, int endIndex, Guid id) => instancing.Add($"base {id}: line vertices {startIndex} to {endIndex}");
    public void AddInstanceGuidForMeshVertexRange(int startIndex, int endIndex, Guid id) => instancing.Add($"base {id}: mesh vertices {startIndex} to {endIndex}");
    /// <summary>
    /// Every matrix entry gets the same three-decimal invariant format, and entries print in array
    /// order.
    /// </summary>
    public void AddInstanceMatrix(float[] matrix, Guid id) =>
        instancing.Add($"instance of {id}: matrix [" + string.Join(" ", Array.ConvertAll(matrix, m => m.ToString("0.###", CultureInfo.InvariantCulture))) + "]");

    /// <summary>
    /// The first and last line vertices are printed only when there are any, which keeps lines[0]
    /// from being read on an empty list. The instancing part appears only when something was
    /// recorded.
    /// </summary>
    public override string ToString() =>
        "points [" + string.Join(" ", points) + "], line vertices " + lines.Count + " in strips [" + string.Join(", ", strips) + "]" +
        (lines.Count > 0 ? " from " + lines[0] + " to " + lines[lines.Count - 1] : "") + ", triangle vertices " + triangles +
        (instancing.Count > 0 ? "; " + string.Join("; ", instancing) : "");
}
