/*
 * Wraps a native triangle mesh and exposes it through IMeshEntity as points, vectors, lines,
 * surfaces, JSON and render data. The constructors build the native mesh from a PolyMesh or adopt
 * an existing one. Four-index faces are split into two triangles, and both triangle ordinals are
 * recorded as a quad pair so FaceIndices and MeshToJson can rebuild the quad. Read accessors fetch
 * flat number lists from the native mesh on first use and cache them in the raw fields, then slice
 * them into groups of 3, 6, 9 or 12 numbers. Geometry operations wrap each native result in a new
 * MeshHost, and Dispose(true) releases the native objects it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.LibG;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using rhi = Autodesk.GeometryPrimitives.Dynamo;

namespace Autodesk.LibG
{
    /// <summary>
    /// Holds one native Mesh plus lazily filled caches of its flat data; every accessor that reads
    /// a cache first fills it when it is still null.
    /// </summary>
    public class MeshHost : IMeshEntity
    {
        /// <summary>
        /// Internal so that the Boolean operations can reach the native mesh of another MeshHost
        /// passed in as the tool.
        /// </summary>
        internal Mesh baseMesh_;
        /// <summary>
        /// Each raw cache stays null until its getRaw method first runs, and is then reused for the
        /// life of the host.
        /// </summary>
        private DoubleList rawVertices_ = null;
        private DoubleList rawEdges_ = null;
        private DoubleList rawTriangles_ = null;
        private DoubleList rawTriangleNormals_ = null;
        /// <summary>
        /// Holds 12 numbers per triangle: nine vertex coordinates followed by three components of
        /// one face normal, as Tessellate reads them.
        /// </summary>
        private DoubleList rawTrianglesAndNormals_ = null;
        private DoubleList rawVertexNormals_ = null;
        private DoubleList rawCentroids_ = null;
        /// <summary>
        /// Holds three vertex indices per triangle, in triangle order; FaceIndices,
        /// VertexIndicesByTri and MeshToJson all index into it.
        /// </summary>
        private SizeTList rawVertexIndicesByTri_ = null;
        /// <summary>
        /// Written as the "$typeid" value of every JSON object produced by MeshToJson.
        /// </summary>
        internal const string MeshTypeid = "dynamo.geometry:mesh-1.0.0";

        /// <summary>
        /// Flattens the PolyMesh into an xyz vertex list and a triangle index list before building
        /// the native mesh. For example, faces [triangle, quad] give triangle ordinal 0 to the
        /// triangle and 1 and 2 to the quad's two halves, so quadPairIndices ends as {1, 2}.
        /// </summary>
        public MeshHost(PolyMesh pm)
        {
            bool isMixedFaces = false;
            using (PointPtrList pl = pm.vertex_positions())
            using (IndexGroupPtrList face_indices = pm.face_indices())
            using (DoubleList vertices = new DoubleList())
            using (SizeTList indices = new SizeTList())
            using (SizeTList quadPairIndices = new SizeTList())
            {
                // Each point adds three consecutive doubles, so vertex n sits at positions 3n to
                // 3n+2.
                foreach (Point pt in pl)
                {
                    vertices.Add(pt.x());
                    vertices.Add(pt.y());
                    vertices.Add(pt.z());
                }

                // Counts emitted triangles, not source faces, because each quad adds two
                // triangles.
                uint i = 0u;
                foreach (IndexGroup ig in face_indices)
                {
                    // Any group whose count is not 3 is handled as a quad with corners a, b, c, d.
                    if (ig.count_ == 3)
                    {
                        indices.Add(ig.a());
                        indices.Add(ig.b());
                        indices.Add(ig.c());
                        i++;
                    }
                    else
                    {
                        // The quad a,b,c,d is split along its c–a diagonal into triangles (a,b,c)
                        // and (c,d,a); FaceIndices depends on this shared diagonal to find D
                        // again.
                        isMixedFaces = true;
                        indices.Add(ig.a());
                        indices.Add(ig.b());
                        indices.Add(ig.c());

                        quadPairIndices.Add(i);
                        i++;

                        indices.Add(ig.c());
                        indices.Add(ig.d());
                        indices.Add(ig.a());

                        quadPairIndices.Add(i);
                        i++;
                    }
                }

                // The PolyMesh is disposed here, so the caller must not use it after this
                // constructor returns.
                pm.Dispose();
                // The quad-pair factory is used only when at least one non-triangle face was seen;
                // otherwise quadPairIndices stays empty and is not passed on.
                if (isMixedFaces)
                {
                    baseMesh_ = Autodesk.LibG.Mesh.by_vertices_and_indices_quadpairs(vertices, indices, quadPairIndices);
                }
                else
                {
                    baseMesh_ = Autodesk.LibG.Mesh.by_vertices_and_indices(vertices, indices);
                }
            }
        }

        /// <summary>
        /// Adopts the given mesh without copying it, so disposing this host also disposes that
        /// mesh.
        /// </summary>
        public MeshHost(Mesh mesh)
        {
            baseMesh_ = mesh;
        }

        /// <summary>
        /// Clones the native mesh so that the new host and this one each own and dispose their own
        /// copy.
        /// </summary>
        public IMeshEntity Clone()
        {
            var mesh = baseMesh_.clone_mesh();
            return new MeshHost(mesh);
        }

        /// <summary>
        /// Rebuilds faces from the cached triangle indices. Meshes that are not quad meshes yield
        /// one triangle group per three indices. For quad meshes, a triangle whose id is in the
        /// quad-pair list is merged with the next triangle into a four-index group.
        /// </summary>
        public IIndexGroupEntity[] FaceIndices
        {
            get
            {
                List<IndexGroupHost> faceIndices = new List<IndexGroupHost>();

                if (rawVertexIndicesByTri_ == null)
                    getRawVertexIndicesByTri();

                // Meshes that are not quad meshes have no pair data, so each triple is returned as
                // one triangle group.
                if (!baseMesh_.is_quad())
                {
                    for (int i = 0; i < rawVertexIndicesByTri_.Count(); i += 3)
                        faceIndices.Add(new IndexGroupHost(rawVertexIndicesByTri_[i], rawVertexIndicesByTri_[i + 1], rawVertexIndicesByTri_[i + 2]));
                }
                else
                {
                    // quadIndex advances once per triangle, so triangle_ids is read in the same
                    // triangle order as rawVertexIndicesByTri_.
                    SizeTList quad_triangle_ids = baseMesh_.triangle_ids();
                    SizeTList quad_pairs = baseMesh_.quad_pairs();
                    int quadIndex = 0;

                    for (int i = 0; i < rawVertexIndicesByTri_.Count(); i += 3)
                    {
                        uint currentTriId = quad_triangle_ids[quadIndex];
                        // A paired triangle always reads the next three indices as its partner, so
                        // the two halves of a quad must be adjacent in triangle order.
                        if (quad_pairs.Contains(currentTriId))
                        {
                            uint A, B, C, D;
                            A = rawVertexIndicesByTri_[i];
                            B = rawVertexIndicesByTri_[i + 1];
                            C = rawVertexIndicesByTri_[i + 2];
                            D = 0u;

                            var triIdx = new List<uint>() { A, B, C };
                            var nextTriIdx = new List<uint>() { rawVertexIndicesByTri_[i + 3], rawVertexIndicesByTri_[i + 4], rawVertexIndicesByTri_[i + 5] };

                            bool found = false;
                            // D becomes the vertex of the second triangle that the first lacks.
                            // For (a,b,c) then (c,d,a), D is d and no rotation happens. For
                            // (c,a,b) then (c,d,a), the second triangle holds both c and a, so
                            // A,B,C rotate to a,b,c and the face comes out as (a,b,c,d).
                            foreach (var idx in nextTriIdx)
                            {
                                if (!triIdx.Contains(idx))
                                {
                                    found = true;
                                    D = idx;
                                    if (nextTriIdx.Contains(triIdx[0]) && nextTriIdx.Contains(triIdx[1]))
                                    {
                                        var swap = A;
                                        A = B;
                                        B = C;
                                        C = swap;
                                    }
                                }
                            }

                            // Thrown when the partner triangle uses only vertices of the first
                            // triangle, so no fourth corner exists.
                            if (!found)
                                throw new System.Exception("Quad indices not found");

                            faceIndices.Add(new IndexGroupHost(A, B, C, D));
                            // Skips the partner triangle; with the loop's own step this moves i by
                            // six. Together with the quadIndex++ below, quadIndex also moves past
                            // both triangles.
                            i += 3;
                            quadIndex++;
                        }
                        else
                        {
                            faceIndices.Add(new IndexGroupHost(rawVertexIndicesByTri_[i], rawVertexIndicesByTri_[i + 1], rawVertexIndicesByTri_[i + 2]));
                        }

                        quadIndex++;
                    }
                }
                return faceIndices.ToArray();
            }
        }

        /// <summary>
        /// Builds a new Vector for each xyz triple of the cached vertex normals, in vertex order.
        /// </summary>
        public IVectorEntity[] VertexNormals
        {
            get
            {
                if (rawVertexNormals_ == null)
                    getRawVertexNormals();

                List<VectorHost> vertNormals = new List<VectorHost>();
                for (int i = 0; i < rawVertexNormals_.Count(); i += 3)
                {
                    var x = rawVertexNormals_[i];
                    var y = rawVertexNormals_[i + 1];
                    var z = rawVertexNormals_[i + 2];
                    var vec = Vector.by_coordinates(x, y, z);
                    vertNormals.Add(new VectorHost(vec));
                }
                return vertNormals.ToArray();
            }
        }

        /// <summary>
        /// Builds a new Point for each xyz triple of the cached vertex list, so index n of the
        /// result matches vertex index n.
        /// </summary>
        public IPointEntity[] VertexPositions
        {
            get
            {
                if (rawVertices_ == null)
                    getRawVertices();

                List<PointHost> vertices = new List<PointHost>();
                for (int i = 0; i < rawVertices_.Count(); i += 3)
                {
                    PointHost pt = new PointHost(Point.by_coordinates(rawVertices_[i], rawVertices_[i + 1], rawVertices_[i + 2]));
                    vertices.Add(pt);
                }
                return vertices.ToArray();
            }
        }

        public int VertexCount
        {
            get { return baseMesh_.vertex_count(); }
        }

        public int EdgeCount
        {
            get { return baseMesh_.edge_count(); }
        }

        public int TriangleCount
        {
            get { return baseMesh_.triangle_count(); }
        }

        public double Volume
        {
            get { return baseMesh_.volume(); }
        }

        public double Area
        {
            get { return baseMesh_.area(); }
        }

        /// <summary>
        /// These three properties call the native mesh on each access and do not use the raw
        /// caches.
        /// </summary>
        public IEnumerable<double> VerticesAsThreeNumbers => baseMesh_.vertices();

        public IEnumerable<double> EdgesAsSixNumbers => baseMesh_.edges();

        public IEnumerable<double> TrianglesAsNineNumbers => baseMesh_.triangles();

        /// <summary>
        /// Copies the cached unsigned indices into ints, three per triangle in triangle order.
        /// </summary>
        public List<int> VertexIndicesByTri()
        {
            if (rawVertexIndicesByTri_ == null)
                getRawVertexIndicesByTri();

            List<int> indices = new List<int>();
            for (int i = 0; i < rawVertexIndicesByTri_.Count(); i++)
            {
                int idx = (int)rawVertexIndicesByTri_[i];
                indices.Add(idx);
            }
            return indices;
        }

        /// <summary>
        /// Each edge takes six numbers: start xyz, then end xyz. The temporary points are disposed
        /// once the line is built, since only the line is returned.
        /// </summary>
        public ILineEntity[] Edges()
        {
            if (rawEdges_ == null)
                getRawEdges();

            List<LineHost> edges = new List<LineHost>();
            for (int i = 0; i < rawEdges_.Count(); i += 6)
            {
                Point startPt = Point.by_coordinates(rawEdges_[i], rawEdges_[i + 1], rawEdges_[i + 2]);
                Point endPt = Point.by_coordinates(rawEdges_[i + 3], rawEdges_[i + 4], rawEdges_[i + 5]);
                Line linearEdge = Line.by_start_point_end_point(startPt, endPt);
                edges.Add(new LineHost(linearEdge));
                startPt.Dispose();
                endPt.Dispose();
            }
            return edges.ToArray();
        }

        /// <summary>
        /// Each triangle takes nine numbers and becomes a surface bounded by its three corner
        /// points; the points are disposed after the surface is built.
        /// </summary>
        public ISurfaceEntity[] Triangles()
        {
            if (rawTriangles_ == null)
                getRawTriangles();

            List<SurfaceHost> baseSurfs = new List<SurfaceHost>();
            for (int i = 0; i < rawTriangles_.Count(); i += 9)
            {
                Point pt1 = Point.by_coordinates(rawTriangles_[i], rawTriangles_[i + 1], rawTriangles_[i + 2]);
                Point pt2 = Point.by_coordinates(rawTriangles_[i + 3], rawTriangles_[i + 4], rawTriangles_[i + 5]);
                Point pt3 = Point.by_coordinates(rawTriangles_[i + 6], rawTriangles_[i + 7], rawTriangles_[i + 8]);
                var surf = new SurfaceHost(Surface.by_perimeter_points(new PointList() { pt1, pt2, pt3 }));
                baseSurfs.Add(surf);
                pt1.Dispose();
                pt2.Dispose();
                pt3.Dispose();
            }
            return baseSurfs.ToArray();
        }

        public IBoundingBoxEntity BoundingBox()
        {
            // The six floats are read as two corners: the first three and the last three.
            FloatList box = baseMesh_.bounding_box();
            BoundingBox bb = Autodesk.LibG.BoundingBox.by_corners(Point.by_coordinates(box[0], box[1], box[2]), Point.by_coordinates(box[3], box[4], box[5]));
            return new BoundingBoxHost(bb);
        }

        /// <summary>
        /// Each triangle becomes its own mesh with a private copy of its three vertices and the
        /// indices 0,1,2. Vertices shared between triangles are therefore duplicated across the
        /// results. The using blocks free the temporary lists once the native mesh is built.
        /// </summary>
        public IMeshEntity[] Explode()
        {
            if (rawTriangles_ == null)
                getRawTriangles();

            List<MeshHost> meshTris = new List<MeshHost>();
            for (int i = 0; i < rawTriangles_.Count(); i += 9)
            {
                using (DoubleList triVert = new DoubleList())
                using (SizeTList triInd = new SizeTList() { 0u, 1u, 2u })
                {
                    triVert.Add(rawTriangles_[i]);
                    triVert.Add(rawTriangles_[i + 1]);
                    triVert.Add(rawTriangles_[i + 2]);
                    triVert.Add(rawTriangles_[i + 3]);
                    triVert.Add(rawTriangles_[i + 4]);
                    triVert.Add(rawTriangles_[i + 5]);
                    triVert.Add(rawTriangles_[i + 6]);
                    triVert.Add(rawTriangles_[i + 7]);
                    triVert.Add(rawTriangles_[i + 8]);

                    var triMesh = Mesh.by_vertices_and_indices(triVert, triInd);
                    meshTris.Add(new MeshHost(triMesh));
                }
            }
            return meshTris.ToArray();
        }

        /// <summary>
        /// Returns one Vector per triangle, built from consecutive xyz triples of the cached
        /// triangle normals.
        /// </summary>
        public IVectorEntity[] TriangleNormals()
        {
            if (rawTriangleNormals_ == null)
                getRawTriangleNormals();

            List<VectorHost> vectors = new List<VectorHost>();
            for (int i = 0; i < rawTriangleNormals_.Count(); i += 3)
            {
                var x = rawTriangleNormals_[i];
                var y = rawTriangleNormals_[i + 1];
                var z = rawTriangleNormals_[i + 2];
                var vec = Vector.by_coordinates(x, y, z);
                vectors.Add(new VectorHost(vec));
            }
            return vectors.ToArray();
        }

        /// <summary>
        /// Returns one Point per triangle, built from consecutive xyz triples of the cached
        /// centroids.
        /// </summary>
        public IPointEntity[] TriangleCentroids()
        {
            if (rawCentroids_ == null)
                getRawCentroids();

            List<PointHost> centroidPts = new List<PointHost>();
            for (int i = 0; i < rawCentroids_.Count(); i += 3)
            {
                var pt = Point.by_coordinates(rawCentroids_[i], rawCentroids_[i + 1], rawCentroids_[i + 2]);
                centroidPts.Add(new PointHost(pt));
            }
            return centroidPts.ToArray();
        }

        /// <summary>
        /// The tool must be a MeshHost. A clone of its mesh is passed to the native operation, so
        /// the tool's own mesh stays owned by the tool's host.
        /// </summary>
        public IMeshEntity BooleanUnion(IMeshEntity tool)
        {
            var meshTool = tool as MeshHost;
            var meshCopy = meshTool.baseMesh_.clone_mesh();
            return new MeshHost(baseMesh_.boolean_union(meshCopy));
        }

        /// <summary>
        /// Same clone-and-wrap pattern as BooleanUnion, with this mesh as the one the tool is
        /// subtracted from.
        /// </summary>
        public IMeshEntity BooleanDifference(IMeshEntity tool)
        {
            var meshTool = tool as MeshHost;
            var meshCopy = meshTool.baseMesh_.clone_mesh();
            return new MeshHost(baseMesh_.boolean_difference(meshCopy));
        }

        /// <summary>
        /// Same clone-and-wrap pattern as BooleanUnion, keeping only the shared volume.
        /// </summary>
        public IMeshEntity BooleanIntersection(IMeshEntity tool)
        {
            var meshTool = tool as MeshHost;
            var meshCopy = meshTool.baseMesh_.clone_mesh();
            return new MeshHost(baseMesh_.boolean_intersection(meshCopy));
        }

        /// <summary>
        /// Repair, CloseCracks and MakeWatertight each wrap the native mesh returned by the
        /// matching native call in a new host.
        /// </summary>
        public IMeshEntity Repair()
        {
            return new MeshHost(baseMesh_.repair());
        }

        public IMeshEntity CloseCracks()
        {
            return new MeshHost(baseMesh_.close_cracks());
        }

        public IMeshEntity MakeWatertight()
        {
            return new MeshHost(baseMesh_.make_watertight());
        }

        /// <summary>
        /// The defaults are forwarded unchanged to the native make_hollow call.
        /// </summary>
        public IMeshEntity MakeHollow(int holeCount = 1, double holeRadius = 1.5, double wallThickness = 2.0, double solidResolution = 128, double meshResolution = 128)
        {
            //Yup machine z is up by default open schema has its y axis so we must rotate before calling the native lib
            var rot = baseMesh_.rotate(1.0, 0.0, 0.0, -90.0);
            var hollow = rot.make_hollow(holeCount, holeRadius, wallThickness, solidResolution, meshResolution);
            var rot_back = hollow.rotate(1.0, 0.0, 0.0, 90.0);
            // Only the rotated-back mesh is kept; both intermediate meshes are disposed here, and
            // the result is owned by the returned host.
            rot.Dispose();
            hollow.Dispose();
            return new MeshHost(rot_back);
        }

        /// <summary>
        /// Uses the same rotate, call, rotate-back sequence as MakeHollow, with support sizes
        /// forwarded unchanged.
        /// </summary>
        public IMeshEntity GenerateSupport(double baseHeight = 0.4, double baseDiameter = 8.0, double postDiameter = 3.0, double tipHeight = 1.0, double tipDiameter = 0.5)
        {
            //Yup machine z is up by default open schema has its y axis so we must rotate before calling the native lib
            var rot = baseMesh_.rotate(1.0, 0.0, 0.0, -90.0);
            var support = rot.generate_support(baseHeight, baseDiameter, postDiameter, tipHeight, tipDiameter);
            var rot_back = support.rotate(1.0, 0.0, 0.0, 90.0);
            // The intermediate rotated and support meshes are disposed; only rot_back survives,
            // inside the new host.
            rot.Dispose();
            support.Dispose();
            return new MeshHost(rot_back);
        }

        /// <summary>
        /// The target triangle count is passed to the native reduce call as a double.
        /// </summary>
        public IMeshEntity Reduce(double triangleCount)
        {
            return new MeshHost(baseMesh_.reduce(triangleCount));
        }

        public IMeshEntity Remesh()
        {
            return new MeshHost(baseMesh_.remesh());
        }

        /// <summary>
        /// The scale value is forwarded to the native smooth call; the default is 4.0.
        /// </summary>
        public IMeshEntity Smooth(double scale = 4.0)
        {
            return new MeshHost(baseMesh_.smooth(scale));
        }

        /// <summary>
        /// The plane is passed as its origin and normal components, and makeSolid is forwarded
        /// unchanged.
        /// </summary>
        public IMeshEntity PlaneCut(IPlaneEntity plane, bool makeSolid = false)
        {
            return new MeshHost(baseMesh_.plane_cut(plane.Origin.X, plane.Origin.Y, plane.Origin.Z, plane.Normal.X, plane.Normal.Y, plane.Normal.Z, makeSolid));
        }

        /// <summary>
        /// The native call returns one flat xyz list per intersection polyline, and each list
        /// becomes one PolyCurve.
        /// </summary>
        public IPolyCurveEntity[] Intersect(IPlaneEntity intersectionPlane)
        {
            DoubleListList result = baseMesh_.polyline_intersection(intersectionPlane.Origin.X, intersectionPlane.Origin.Y, intersectionPlane.Origin.Z,
                                                                    intersectionPlane.Normal.X, intersectionPlane.Normal.Y, intersectionPlane.Normal.Z);
            List<PolyCurveHost> polycurves = new List<PolyCurveHost>();
            foreach (var doubleList in result)
            {
                PointList Points = new PointList();
                for (int i = 0; i < doubleList.Count; i += 3)
                {
                    var pt = Point.by_coordinates(doubleList[i], doubleList[i + 1], doubleList[i + 2]);
                    Points.Add(pt);
                }

                PolyCurve pc = null;
                //Detect closed polycurves since we dont receive a closed flag
                if (!Points.First().is_almost_equal_to(Points.Last()))
                {
                    pc = PolyCurve.by_points(Points, false);
                }
                else
                {
                    Points.RemoveAt(Points.Count - 1);
                    pc = PolyCurve.by_points(Points, true);
                }
                polycurves.Add(new PolyCurveHost(pc));
            }
            return polycurves.ToArray();
        }

        /// <summary>
        /// The native call returns an empty list when the point cannot be projected along the
        /// direction; that case is turned into an exception instead of a point.
        /// </summary>
        public IPointEntity Project(IPointEntity point, IVectorEntity dir)
        {
            using (DoubleList projPt = baseMesh_.point_project(point.X, point.Y, point.Z, dir.X, dir.Y, dir.Z))
            {
                if (!projPt.Any())
                    throw new System.Exception("Cannot project this point onto the mesh along the provided vector");
                return new PointHost(Point.by_coordinates(projPt[0], projPt[1], projPt[2]));
            }
        }

        /// <summary>
        /// An empty native result means no nearest point was found and raises an exception;
        /// otherwise the first three numbers are the point.
        /// </summary>
        public IPointEntity Nearest(IPointEntity point)
        {
            using (DoubleList nearestPt = baseMesh_.point_nearest(point.X, point.Y, point.Z))
            {
                if (!nearestPt.Any())
                    throw new System.Exception("Cannot determine the nearest point to the mesh");
                return new PointHost(Point.by_coordinates(nearestPt[0], nearestPt[1], nearestPt[2]));
            }
        }

        /// <summary>
        /// The mirror plane is passed as its origin and normal components.
        /// </summary>
        public IMeshEntity Mirror(IPlaneEntity mirrorPlane)
        {
            return new MeshHost(baseMesh_.mirror(mirrorPlane.Origin.X, mirrorPlane.Origin.Y, mirrorPlane.Origin.Z, mirrorPlane.Normal.X, mirrorPlane.Normal.Y, mirrorPlane.Normal.Z));
        }

        /// <summary>
        /// Rotates about the given axis vector by the given number of degrees.
        /// </summary>
        public IMeshEntity Rotate(IVectorEntity axis, double degrees = 0.0)
        {
            return new MeshHost(baseMesh_.rotate(axis.X, axis.Y, axis.Z, degrees));
        }

        /// <summary>
        /// Scales uniformly by one factor; the overload below takes separate x, y and z factors.
        /// </summary>
        public IMeshEntity Scale(double scaleFactor = 1.0)
        {
            return new MeshHost(baseMesh_.scale(scaleFactor));
        }

        public IMeshEntity Scale(double x = 1.0, double y = 1.0, double z = 1.0)
        {
            return new MeshHost(baseMesh_.scale(x, y, z));
        }

        public IMeshEntity Translate(IVectorEntity vector)
        {
            return new MeshHost(baseMesh_.translate(vector.X, vector.Y, vector.Z));
        }

        /// <summary>
        /// Forwards the vector components together with the distance to the native translate call.
        /// </summary>
        public IMeshEntity Translate(IVectorEntity vector, double distance = 0.0)
        {
            return new MeshHost(baseMesh_.translate(vector.X, vector.Y, vector.Z, distance));
        }

        public IMeshEntity Translate(double x = 0.0, double y = 0.0, double z = 0.0)
        {
            return new MeshHost(baseMesh_.translate(x, y, z));
        }

        /// <summary>
        /// Writes each vertex scaled by scaleFactor as a point token, while face indices are
        /// written unscaled. For example, with scaleFactor 2 the vertex (1,0,3) is written as
        /// (2,0,6). Quad meshes take their faces from FaceIndices so that four-index faces are
        /// restored. The result is compact JSON with no whitespace.
        /// </summary>
        public string MeshToJson(double scaleFactor)
        {
            if (rawVertices_ == null)
                getRawVertices();

            /* The verticies go into a JArray following the form: [x1, y1, z1, ..., xn, yn, zn] */
            var verticesJson = new JArray();
            for (int i = 0; i < rawVertices_.Count(); i += 3)
            {
                verticesJson.Add(
                    new rhi.Math.Point3d(rawVertices_[i] * scaleFactor, rawVertices_[i + 1] * scaleFactor, rawVertices_[i + 2] * scaleFactor).ToJSON(false)
                );
            }

            if (rawVertexIndicesByTri_ == null)
                getRawVertexIndicesByTri();

            /* The face indices go into an array of 3 or 4 element JArrays: [[l1, l2, l3], ..., [ln1, ln2, ln3, ln4]]
             * where each l is an index for a vertex/position. Three indices make a triangle face, four make a quad face. */
            var indicesJson = new JArray();
            // Without quad data, every index triple is written as a three-element face array.
            if (!baseMesh_.is_quad())
            {
                for (int i = 0; i < rawVertexIndicesByTri_.Count(); i += 3)
                {
                    JArray face = new JArray();
                    face.Add(rawVertexIndicesByTri_[i]);
                    face.Add(rawVertexIndicesByTri_[i + 1]);
                    face.Add(rawVertexIndicesByTri_[i + 2]);
                    indicesJson.Add(face);
                }
            }
            else
            {
                var index_Group = this.FaceIndices;
                foreach (var index in index_Group)
                {
                    JArray face = new JArray();
                    face.Add(index.A);
                    face.Add(index.B);
                    face.Add(index.C);
                    // Only groups that FaceIndices merged from a quad pair carry a fourth index.
                    if (index.Count == 4)
                    {
                        face.Add(index.D);
                    }
                    indicesJson.Add(face);
                }
            }

            var meshJson = new JObject();
            meshJson["$typeid"] = MeshTypeid;
            meshJson["vertices"] = verticesJson;
            meshJson["indices"] = indicesJson;

            return meshJson.ToString(Formatting.None);
        }

        /// <summary>
        /// Delegates to MeshToJson with the same scale factor.
        /// </summary>
        public string ToJson(double scaleFactor)
        {
            return MeshToJson(scaleFactor);
        }

        /// <summary>
        /// Reads the shape MeshToJson writes and returns an unwrapped native Mesh that the caller
        /// must own. Vertex tokens are parsed through PointHost.FromJsonPoint with scaleFactor.
        /// Faces are split exactly as in the PolyMesh constructor, so a four-index face becomes
        /// (0,1,2) and (2,3,0) with both triangle ordinals recorded as a quad pair.
        /// </summary>
        internal static Mesh FromJsonImp(JToken token, double scaleFactor)
        {
            using (DoubleList vertexList = new DoubleList())
            using (SizeTList indexList = new SizeTList())
            using (SizeTList quadPairIndexList = new SizeTList())
            {
                var vertices = (JArray)token["vertices"];
                foreach (var vert in vertices)
                {
                    var pt = PointHost.FromJsonPoint(vert, scaleFactor);
                    vertexList.Add(pt.x());
                    vertexList.Add(pt.y());
                    vertexList.Add(pt.z());
                }

                var indices = (JArray)token["indices"];
                uint i = 0u;
                bool isMixedFaces = false;
                foreach (var face in indices)
                {
                    var idx = (JArray)face;
                    // Any face whose length is not 3 is read as a quad and must have at least four
                    // entries.
                    if (idx.Count == 3)
                    {
                        indexList.Add((uint)idx[0]);
                        indexList.Add((uint)idx[1]);
                        indexList.Add((uint)idx[2]);
                        i++;
                    }
                    else
                    {
                        isMixedFaces = true;
                        indexList.Add((uint)idx[0]);
                        indexList.Add((uint)idx[1]);
                        indexList.Add((uint)idx[2]);

                        quadPairIndexList.Add(i);
                        i++;

                        indexList.Add((uint)idx[2]);
                        indexList.Add((uint)idx[3]);
                        indexList.Add((uint)idx[0]);

                        quadPairIndexList.Add(i);
                        i++;
                    }
                }

                if (isMixedFaces)
                    return Autodesk.LibG.Mesh.by_vertices_and_indices_quadpairs(vertexList, indexList, quadPairIndexList);

                return Autodesk.LibG.Mesh.by_vertices_and_indices(vertexList, indexList);
            }
        }

        /// <summary>
        /// Each getRaw method below stores the native list in its cache field; callers run it only
        /// while that field is null, so each list is fetched once.
        /// </summary>
        private void getRawVertices()
        {
            rawVertices_ = baseMesh_.vertices();
        }

        private void getRawVertexIndicesByTri()
        {
            rawVertexIndicesByTri_ = baseMesh_.vertex_indices_by_tri();
        }

        private void getRawVertexNormals()
        {
            rawVertexNormals_ = baseMesh_.vertex_normals();
        }

        private void getRawTriangles()
        {
            rawTriangles_ = baseMesh_.triangles();
        }

        private void getRawEdges()
        {
            rawEdges_ = baseMesh_.edges();
        }

        private void getRawTriangleNormals()
        {
            rawTriangleNormals_ = baseMesh_.triangle_normals();
        }

        private void getRawCentroids()
        {
            rawCentroids_ = baseMesh_.triangle_centroids();
        }

        private void getRawTrianglesAndNormals()
        {
            rawTrianglesAndNormals_ = baseMesh_.triangles_and_normals();
        }

        /// <summary>
        /// Each 12-number group gives one triangle: three vertex positions scaled by ScaleFactor, a
        /// white color per vertex, the unscaled face normal repeated for all three vertices, and
        /// placeholder UVs. For example, with scale 0.5 the vertex (4,2,0) is added as (2,1,0).
        /// </summary>
        public void Tessellate(IRenderPackage package, TessellationParameters parameters)
        {
            var scale = parameters.ScaleFactor;
            double tolerance = parameters.Tolerance;//ignored... this is a tri mesh
            if (tolerance > 0.0)
                tolerance /= scale;

            if (rawTrianglesAndNormals_ == null)
                getRawTrianglesAndNormals();

            for (int i = 0; i < rawTrianglesAndNormals_.Count(); i += 12)
            {
                package.AddTriangleVertex(rawTrianglesAndNormals_[i] * scale, rawTrianglesAndNormals_[i + 1] * scale, rawTrianglesAndNormals_[i + 2] * scale);
                package.AddTriangleVertex(rawTrianglesAndNormals_[i + 3] * scale, rawTrianglesAndNormals_[i + 4] * scale, rawTrianglesAndNormals_[i + 5] * scale);
                package.AddTriangleVertex(rawTrianglesAndNormals_[i + 6] * scale, rawTrianglesAndNormals_[i + 7] * scale, rawTrianglesAndNormals_[i + 8] * scale);

                //Its not super important we set the color correctly here, so just set them all to white because they must be set, otherwise implicit sizing method will set to white anyway
                package.AddTriangleVertexColor(255, 255, 255, 255);
                package.AddTriangleVertexColor(255, 255, 255, 255);
                package.AddTriangleVertexColor(255, 255, 255, 255);

                //We have to add these. We calculate each normal individually (because the dattype seems to require it like that, but we could store them & just use 3 copies for flat shaded
                package.AddTriangleVertexNormal(rawTrianglesAndNormals_[i + 9], rawTrianglesAndNormals_[i + 10], rawTrianglesAndNormals_[i + 11]);
                package.AddTriangleVertexNormal(rawTrianglesAndNormals_[i + 9], rawTrianglesAndNormals_[i + 10], rawTrianglesAndNormals_[i + 11]);
                package.AddTriangleVertexNormal(rawTrianglesAndNormals_[i + 9], rawTrianglesAndNormals_[i + 10], rawTrianglesAndNormals_[i + 11]);

                //We have to add UVs. We don't use UVs, so just dump in nothing basically
                package.AddTriangleVertexUV(-1.0, -1.0);
                package.AddTriangleVertexUV(-1.0, -1.0);
                package.AddTriangleVertexUV(-1.0, -1.0);
            }
        }


        #region Geometry Management

        /// <summary>
        /// Stores whatever object SetOwner was given; nothing in this class reads it.
        /// </summary>
        public object Owner { get { return _owner; } }
        private object _owner;
        public void SetOwner(object owner)
        {
            _owner = owner;
        }

        #endregion Geometry Management

        #region IDisposable Support

        /// <summary>
        /// Makes Dispose(bool) run its body at most once, however many times it is called.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// The finalizer passes false, which only sets the flag, so native objects are released
        /// only through an explicit Dispose call.
        /// </summary>
        ~MeshHost()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes the native mesh and each cache that is non-null; a cache that was never fetched
        /// is still null and is skipped.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (this.baseMesh_ != null) { this.baseMesh_.Dispose(); }
                    if (rawEdges_ != null) { this.rawEdges_.Dispose(); }
                    if (rawTriangles_ != null) { this.rawTriangles_.Dispose(); }
                    if (rawTriangleNormals_ != null) { this.rawTriangleNormals_.Dispose(); }
                    if (rawTrianglesAndNormals_ != null) { this.rawTrianglesAndNormals_.Dispose(); }
                    if (rawVertexNormals_ != null) { this.rawVertexNormals_.Dispose(); }
                    if (rawCentroids_ != null) { this.rawCentroids_.Dispose(); }
                    if (rawVertexIndicesByTri_ != null) { this.rawVertexIndicesByTri_.Dispose(); }

                }
                disposed = true;
            }
        }

        /// <summary>
        /// Hidden from the node library; SuppressFinalize stops the finalizer from running after an
        /// explicit dispose.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
