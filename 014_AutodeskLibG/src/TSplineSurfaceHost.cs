/*
 * Exposes a native T-spline surface through the ITSplineSurfaceEntity interface. Almost every
 * editing method follows the same path: it turns interface arrays of vertices, edges, faces,
 * curves or geometry into native lists using the sibling host classes' Wrap helpers, then calls
 * the matching native operation. It returns a new TSplineSurfaceHost around the result, and the
 * surface held by the receiver stays as it was. In most methods the temporary native lists sit in
 * using blocks and are disposed once the native call returns. ToJson and FromJsonTSM form a round
 * trip through a JSON object that holds TSM text and a smooth flag.
 */
using Autodesk.DesignScript.Interfaces;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace Autodesk.LibG
{
    public class TSplineSurfaceHost : TSplineTopologyHost, ITSplineSurfaceEntity
    {
        /// <summary>
        /// The native surface behind every query and operation. It is assigned only in the
        /// constructor, so a host keeps the same surface for its whole life, and edits show up only
        /// in the hosts that the methods return.
        /// </summary>
        private TSplineSurface _ts_surface;

        /// <summary>
        /// Type identifier for "ts_surface" core geometry type. It always matches sole property "$typeid" of JSon string
        /// associated with "ts_surface" type.
        /// </summary>
        internal const string TSMTypeid = "dynamo.geometry:tsm-1.0.0";

        public TSplineSurface TSSurface
        {
            get { return _ts_surface; }
        }

        /// <summary>
        /// The same native object is handed to the TSplineTopologyHost base and stored here. The
        /// topology members and the surface members therefore act on one shared surface.
        /// </summary>
        public TSplineSurfaceHost (TSplineSurface tsSurface) : base(tsSurface)
        {
            _ts_surface = tsSurface;
        }

        /// <summary>
        /// Produces an independent host in three native steps: clone the surface, cast the clone to
        /// a generic Geometry, then cast that to a TSplineSurface for the new host.
        /// </summary>
        public override IGeometryEntity Clone()
        {
            // Both using blocks dispose the intermediate clone and its generic cast when the
            // method returns. Only the object produced by TSplineSurface.cast is handed on to the
            // new host.
            using (var geoClone = _ts_surface.clone())
            using (var castClone = Geometry.cast(geoClone))
            {
                return new TSplineSurfaceHost(TSplineSurface.cast(castClone));
            }
        }

        public override string ToString()
        {
            return _ts_surface.as_string();
        }

        #region Private members
        /// <summary>
        /// Turns an interface reference back into its native surface. The argument has to be a
        /// TSplineSurfaceHost, because the result of the as-cast is dereferenced without a check.
        /// </summary>
        internal static TSplineSurface Wrap(ITSplineSurfaceEntity tsSurfaceEntity)
        {
            var tsSurfaceHost = tsSurfaceEntity as TSplineSurfaceHost;
            return tsSurfaceHost.TSSurface;
        }
        /// <summary>
        /// Builds a native list in the same order as the input array. Every element is hard-cast to
        /// TSplineSurfaceHost, so any other implementation throws InvalidCastException.
        /// </summary>
        internal static TSplineSurfaceList Wrap(ITSplineSurfaceEntity[] tsSurfaceEntities)
        {
            var tsSurfaceList = new TSplineSurfaceList();
            foreach (var tsSurfaceEntity in tsSurfaceEntities)
            {
                var tsSurface = ((TSplineSurfaceHost)tsSurfaceEntity).TSSurface;
                // A host that holds a null surface is dropped rather than added. The output list
                // can therefore be shorter than the input; for example, three hosts where the
                // second holds null give a two-element list.
                if (tsSurface != null)
                {
                    tsSurfaceList.Add(tsSurface);
                }
            }
            return tsSurfaceList;
        }
        /// <summary>
        /// Count only presizes the list. Each native surface gets a fresh host,
        /// and the order of the input list is preserved.
        /// </summary>
        internal static ITSplineSurfaceEntity[] Unwrap(TSplineSurfaceList tsSurfaces)
        {
            var tsSurfaceEntities = new List<ITSplineSurfaceEntity>(tsSurfaces.Count);
            foreach (var surface in tsSurfaces)
            {
                tsSurfaceEntities.Add(new TSplineSurfaceHost(surface));
            }
            return tsSurfaceEntities.ToArray();
        }
        #endregion

        /// <summary>
        /// Converts the T-spline into native B-rep geometry. Each piece is wrapped through the
        /// generic GeometryHost factory, so the concrete host type depends on what the native call
        /// returned.
        /// </summary>
        public ITopologyEntity[] ToBRep(bool matchTopology)
        {
            using (var geoList = _ts_surface.to_b_rep(matchTopology))
            {
                var topologyEntities = new List<ITopologyEntity>(geoList.Count);
                foreach (var geometry in geoList)
                {
                    var geoEntity = GeometryHost.WrapAsEntity(geometry);
                    // The as-cast yields null for any wrapper that does not implement
                    // ITopologyEntity. Such entries stay in the array as null slots, so the array
                    // length always equals the native list count.
                    topologyEntities.Add(geoEntity as ITopologyEntity);
                }
                // The array is built inside the using block, before the native list is disposed,
                // so all the wrappers are created while the list is still alive.
                return topologyEntities.ToArray();
            }
        }
        /// <summary>
        /// With the defaults, at least one segment is used and the tolerance is 0.01. Both values
        /// go straight to the native mesher, and its result is wrapped in a MeshHost.
        /// </summary>
        public IMeshEntity ToMesh(int minSegments = 1, double tolerance = 0.01)
        {
            return new MeshHost(_ts_surface.to_mesh(minSegments, tolerance));
        }
        public ITSplineSurfaceEntity Thicken(double distance, bool softEdges = true)
        {
            var surface = _ts_surface.thicken(distance, softEdges);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// The vector must be a VectorHost; the hard cast throws InvalidCastException for any other
        /// IVectorEntity. The extrude methods instead go through VectorHost.FromEntity.
        /// </summary>
        public ITSplineSurfaceEntity Thicken(IVectorEntity vector, bool softEdges = true)
        {
            var surface = _ts_surface.thicken(((VectorHost)vector).Vector, softEdges);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// Crease and uncrease for edges and vertices all share one shape: wrap the selection,
        /// apply the native operation, and wrap the returned surface in a fresh host.
        /// </summary>
        public ITSplineSurfaceEntity CreaseEdges(ITSplineEdgeEntity[] edges)
        {
            var tsEdgeList = TSplineEdgeHost.Wrap(edges);
            var surface = _ts_surface.crease_edges(tsEdgeList);
            return new TSplineSurfaceHost(surface);
        }
        public ITSplineSurfaceEntity UncreaseEdges(ITSplineEdgeEntity[] edges)
        {
            var tsEdgeList = TSplineEdgeHost.Wrap(edges);
            var surface = _ts_surface.uncrease_edges(tsEdgeList);
            return new TSplineSurfaceHost(surface);
        }
        public ITSplineSurfaceEntity CreaseVertices(ITSplineVertexEntity[] vertices)
        {
            var tsVertexList = TSplineVertexHost.Wrap(vertices);
            var surface = _ts_surface.crease_vertices(tsVertexList);
            return new TSplineSurfaceHost(surface);
        }
        public ITSplineSurfaceEntity UncreaseVertices(ITSplineVertexEntity[] vertices)
        {
            var tsVertexList = TSplineVertexHost.Wrap(vertices);
            var surface = _ts_surface.uncrease_vertices(tsVertexList);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// Welds the given vertices into one. The optional target point is converted before the
        /// native call.
        /// </summary>
        public ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] vertices, IPointEntity newPosition, bool keepSubdCreases)
        {
            var tsVertexList = TSplineVertexHost.Wrap(vertices);
            // A null newPosition is passed to the native weld as null instead of being wrapped.
            // Any target the native side chooses in that case is not visible here.
            var point = newPosition == null ? null : PointHost.WrapAsEntity(newPosition);
            var surface = _ts_surface.weld_vertices(tsVertexList, point, keepSubdCreases);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// The two-group overload wraps each group separately and passes both lists in argument
        /// order, so swapping firstGroup and secondGroup changes what is passed as which side.
        /// </summary>
        public ITSplineSurfaceEntity WeldVertices(ITSplineVertexEntity[] firstGroup, ITSplineVertexEntity[] secondGroup, bool keepSubdCreases)
        {
            var firstGroupVertices = TSplineVertexHost.Wrap(firstGroup);
            var secondGroupVertices = TSplineVertexHost.Wrap(secondGroup);
            var surface = _ts_surface.weld_vertices(firstGroupVertices, secondGroupVertices, keepSubdCreases);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// The default tolerance is 1e-05, in the same units as the surface coordinates. It is
        /// forwarded unchanged to the native weld.
        /// </summary>
        public ITSplineSurfaceEntity WeldCoincidentVertices(double tolerance = 1e-05)
        {
            var surface = _ts_surface.weld_coincident_vertices(tolerance);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// From here on, the single-selection edits put the wrapped list in a using block. The list
        /// is disposed once the native operation has returned, and the new host keeps only the
        /// resulting surface.
        /// </summary>
        public ITSplineSurfaceEntity UnweldEdges(ITSplineEdgeEntity[] edges)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.unweld_edges(tsEdgeList));
            }
        }
        public ITSplineSurfaceEntity UnweldVertices(ITSplineVertexEntity[] vertices)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            {
                return new TSplineSurfaceHost(_ts_surface.unweld_vertices(tsVertexList));
            }
        }
        /// <summary>
        /// Builds a match to target curves. The nine numeric and boolean settings are packed into a
        /// TSplineMatchParameters object that lives only for this call.
        /// </summary>
        public ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, ICurveEntity[] curves, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment)
        {
            using (var edgeList = TSplineEdgeHost.Wrap(tsEdges))
            using (var curveList = CurveHost.CurveListFromICurveEntityArray(curves))
            using (var matchParms = TSplineMatchParameters.make(continuity, useArclength, useRefinement, 
                        numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, scale, flipSourceTargetAlignment))
            {
                return new TSplineSurfaceHost(_ts_surface.create_match(edgeList, curveList, matchParms));
            }
        }
        /// <summary>
        /// Identical to the curve overload, except the targets are B-rep edges converted by
        /// EdgeHost. The parameter packing and disposal are the same.
        /// </summary>
        public ITSplineSurfaceEntity CreateMatch(ITSplineEdgeEntity[] tsEdges, IEdgeEntity[] brepEdges, int continuity, bool useArclength, bool useRefinement, int numRefinementSteps, double refinementTolerance, bool usePropagation, double widthOfPropagation, double scale, bool flipSourceTargetAlignment)
        {
            using (var edgeList = TSplineEdgeHost.Wrap(tsEdges))
            using (var curveList = EdgeHost.EdgeListFromIEdgeEntityArray(brepEdges))
            using (var matchParms = TSplineMatchParameters.make(continuity, useArclength, useRefinement,
                        numRefinementSteps, refinementTolerance, usePropagation, widthOfPropagation, scale, flipSourceTargetAlignment))
            {
                return new TSplineSurfaceHost(_ts_surface.create_match(edgeList, curveList, matchParms));
            }
        }
        public ITSplineSurfaceEntity DeleteVertices(ITSplineVertexEntity[] vertices)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            {
                return new TSplineSurfaceHost(_ts_surface.delete_vertices(tsVertexList));
            }
        }
        public ITSplineSurfaceEntity DeleteEdges(ITSplineEdgeEntity[] edges)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.delete_edges(tsEdgeList));
            }
        }
        public ITSplineSurfaceEntity DeleteFaces(ITSplineFaceEntity[] faces)
        {
            using (var tsFaceList = TSplineFaceHost.Wrap(faces))
            {
                return new TSplineSurfaceHost(_ts_surface.delete_faces(tsFaceList));
            }
        }
        public ITSplineSurfaceEntity EnableSmoothMode(bool enabled)
        {
            var surface = _ts_surface.enable_smooth_mode(enabled);
            return new TSplineSurfaceHost(surface);
        }
        /// <summary>
        /// The direction passes through VectorHost.FromEntity rather than a direct cast. The spans
        /// count goes to the native extrusion unchanged.
        /// </summary>
        public ITSplineSurfaceEntity ExtrudeEdges(ITSplineEdgeEntity[] edges, IVectorEntity direction, int spans)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.extrude_edges(tsEdgeList, VectorHost.FromEntity(direction), spans));
            }
        }
        public ITSplineSurfaceEntity ExtrudeFaces(ITSplineFaceEntity[] faces, IVectorEntity direction, int spans)
        {
            using (var tsFaceList = TSplineFaceHost.Wrap(faces))
            {
                return new TSplineSurfaceHost(_ts_surface.extrude_faces(tsFaceList, VectorHost.FromEntity(direction), spans));
            }
        }
        public ITSplineSurfaceEntity ExtrudeEdgesAlongCurve(ITSplineEdgeEntity[] edges, ICurveEntity curve, int spans)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                // Along-curve extrusion converts the single path curve with
                // CurveHost.CurveFromICurveEntity. Only the edge list is disposed by the using
                // block.
                return new TSplineSurfaceHost(_ts_surface.extrude_edges_along_curve(tsEdgeList, CurveHost.CurveFromICurveEntity(curve), spans));
            }
        }
        public ITSplineSurfaceEntity ExtrudeFacesAlongCurve(ITSplineFaceEntity[] faces, ICurveEntity curve, int spans)
        {
            using (var tsFaceList = TSplineFaceHost.Wrap(faces))
            {
                return new TSplineSurfaceHost(_ts_surface.extrude_faces_along_curve(tsFaceList, CurveHost.CurveFromICurveEntity(curve), spans));
            }
        }
        public ITSplineSurfaceEntity BevelEdges(ITSplineEdgeEntity[] edges, double percentage, int segments, bool keepOnFace, double roundness)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.bevel_edges(tsEdgeList, percentage, segments, keepOnFace, roundness));
            }
        }
        public ITSplineSurfaceEntity SlideEdges(ITSplineEdgeEntity[] edges, double amount, double roundness)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.slide_edges(tsEdgeList, amount, roundness));
            }
        }
        /// <summary>
        /// The two edge groups are wrapped into separate lists, and both are disposed after the
        /// native merge. Their order decides which group is passed first.
        /// </summary>
        public ITSplineSurfaceEntity MergeEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, bool insertCreases)
        {
            using (var firstEdgeList = TSplineEdgeHost.Wrap(firstGroup))
            using (var seconfEdgeList = TSplineEdgeHost.Wrap(secondGroup))
            {
                return new TSplineSurfaceHost(_ts_surface.merge_edges(firstEdgeList, seconfEdgeList, insertCreases));
            }
        }
        /// <summary>
        /// All four bridge methods share this shape and differ only in which sides are faces and
        /// which are edges. Eight native lists are built up front and all of them are disposed
        /// together after the call.
        /// </summary>
        public ITSplineSurfaceEntity BridgeFacesToFaces(ITSplineFaceEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags)
        {
            using (var firstFaceList = TSplineFaceHost.Wrap(firstGroup))
            using (var seconfFaceList = TSplineFaceHost.Wrap(secondGroup))
            using (var rotationsList = IntConvert.IntListFromIntArray(frameRotations))
            using (var spanCountsList = IntConvert.IntListFromIntArray(spanCounts))
            using (var flipAlignmentList = BoolConvert.BoolListFromBoolArray(flipAlignemtFlags))
            using (var strandList = followCurves == null ? new CurveList() : CurveHost.CurveListFromICurveEntityArray(followCurves))
            using (var firsVertList = firstAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(firstAlignVertices))
            using (var secondVertList = secondAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(secondAlignVertices))
            {
                return new TSplineSurfaceHost(_ts_surface.bridge_faces_to_faces(firstFaceList, seconfFaceList, strandList, rotationsList, spanCountsList, cleanBorderBridges, keepSubdCreases, firsVertList, secondVertList, flipAlignmentList));
            }
        }
        /// <summary>
        /// Same as BridgeFacesToFaces, except the second group is converted by TSplineEdgeHost.
        /// </summary>
        public ITSplineSurfaceEntity BridgeFacesToEdges(ITSplineFaceEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags)
        {
            using (var firstFaceList = TSplineFaceHost.Wrap(firstGroup))
            using (var seconfEdgeList = TSplineEdgeHost.Wrap(secondGroup))
            using (var rotationsList = IntConvert.IntListFromIntArray(frameRotations))
            using (var spanCountsList = IntConvert.IntListFromIntArray(spanCounts))
            using (var flipAlignmentList = BoolConvert.BoolListFromBoolArray(flipAlignemtFlags))
            using (var strandList = followCurves == null ? new CurveList() : CurveHost.CurveListFromICurveEntityArray(followCurves))
            using (var firsVertList = firstAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(firstAlignVertices))
            using (var secondVertList = secondAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(secondAlignVertices))
            {
                return new TSplineSurfaceHost(_ts_surface.bridge_faces_to_edges(firstFaceList, seconfEdgeList, strandList, rotationsList, spanCountsList, cleanBorderBridges, keepSubdCreases, firsVertList, secondVertList, flipAlignmentList));
            }
        }
        /// <summary>
        /// Same pattern as the other bridge methods: the first group is wrapped as edges and the
        /// second as faces.
        /// </summary>
        public ITSplineSurfaceEntity BridgeEdgesToFaces(ITSplineEdgeEntity[] firstGroup, ITSplineFaceEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags)
        {
            using (var firstEdgeList = TSplineEdgeHost.Wrap(firstGroup))
            using (var seconfFaceList = TSplineFaceHost.Wrap(secondGroup))
            using (var rotationsList = IntConvert.IntListFromIntArray(frameRotations))
            using (var spanCountsList = IntConvert.IntListFromIntArray(spanCounts))
            using (var flipAlignmentList = BoolConvert.BoolListFromBoolArray(flipAlignemtFlags))
            using (var strandList = followCurves == null ? new CurveList() : CurveHost.CurveListFromICurveEntityArray(followCurves))
            using (var firsVertList = firstAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(firstAlignVertices))
            using (var secondVertList = secondAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(secondAlignVertices))
            {
                return new TSplineSurfaceHost(_ts_surface.bridge_edges_to_faces(firstEdgeList, seconfFaceList, strandList, rotationsList, spanCountsList, cleanBorderBridges, keepSubdCreases, firsVertList, secondVertList, flipAlignmentList));
            }
        }
        /// <summary>
        /// Both groups are wrapped as edges; the defaults and disposal match the other bridge
        /// methods.
        /// </summary>
        public ITSplineSurfaceEntity BridgeEdgesToEdges(ITSplineEdgeEntity[] firstGroup, ITSplineEdgeEntity[] secondGroup, ICurveEntity[] followCurves, int[] frameRotations, int[] spanCounts, bool cleanBorderBridges, bool keepSubdCreases, ITSplineVertexEntity[] firstAlignVertices, ITSplineVertexEntity[] secondAlignVertices, bool[] flipAlignemtFlags)
        {
            using (var firstEdgeList = TSplineEdgeHost.Wrap(firstGroup))
            using (var secondEdgeList = TSplineEdgeHost.Wrap(secondGroup))
            using (var rotationsList = IntConvert.IntListFromIntArray(frameRotations))
            using (var spanCountsList = IntConvert.IntListFromIntArray(spanCounts))
            using (var flipAlignmentList = BoolConvert.BoolListFromBoolArray(flipAlignemtFlags))
            using (var strandList = followCurves == null ? new CurveList() : CurveHost.CurveListFromICurveEntityArray(followCurves))
            using (var firsVertList = firstAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(firstAlignVertices))
            using (var secondVertList = secondAlignVertices == null ? new TSplineVertexList() : TSplineVertexHost.Wrap(secondAlignVertices))
            {
                return new TSplineSurfaceHost(_ts_surface.bridge_edges_to_edges(firstEdgeList, secondEdgeList, strandList, rotationsList, spanCountsList, cleanBorderBridges, keepSubdCreases, firsVertList, secondVertList, flipAlignmentList));
            }
        }
        /// <summary>
        /// fillMethod is passed through as a plain integer. This layer does no range check, so the
        /// native side decides what counts as valid.
        /// </summary>
        public ITSplineSurfaceEntity FillHole(ITSplineEdgeEntity[] edges, int fillMethod, bool keepSubdCreases)
        {
            using (var tsEdgeList = TSplineEdgeHost.Wrap(edges))
            {
                return new TSplineSurfaceHost(_ts_surface.fill_hole(tsEdgeList, fillMethod, keepSubdCreases));
            }
        }
        /// <summary>
        /// The reflections are converted by TSplineReflectionHost.Wrap. The weld flag and weld
        /// tolerance decide whether symmetric portions are joined by the native call.
        /// </summary>
        public ITSplineSurfaceEntity AddReflections(ITSplineReflectionEntity[] reflections, bool weldSymmetricPortions, double weldTolerance)
        {
            using (var tsRefList = TSplineReflectionHost.Wrap(reflections))
            {
                return new TSplineSurfaceHost(_ts_surface.add_reflections(tsRefList, weldSymmetricPortions, weldTolerance));
            }
        }
        public ITSplineSurfaceEntity RemoveReflections()
        {
            return new TSplineSurfaceHost(_ts_surface.remove_reflections());
        }
        public ITSplineSurfaceEntity CompressIndexes()
        {
            return new TSplineSurfaceHost(_ts_surface.compress_indexes());
        }
        public ITSplineSurfaceEntity SubdivideFaces(ITSplineFaceEntity[] faces, bool exact)
        {
            using (var tsFaceList = TSplineFaceHost.Wrap(faces))
            {
                return new TSplineSurfaceHost(_ts_surface.subdivide_faces(tsFaceList, exact));
            }
        }
        public ITSplineSurfaceEntity Interpolate(bool reverse)
        {
            return new TSplineSurfaceHost(_ts_surface.interpolate(reverse));
        }
        /// <summary>
        /// Each vertex is pulled onto the given geometry, which is converted through the generic
        /// GeometryHost list helper. surfacePoints is forwarded unchanged.
        /// </summary>
        public ITSplineSurfaceEntity PullVertices(ITSplineVertexEntity[] vertices, IGeometryEntity[] geometries, bool surfacePoints)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            using (var geoList = GeometryHost.GeometryListFromIGeometryEntityArray(geometries))
            {
                return new TSplineSurfaceHost(_ts_surface.pull_vertices(tsVertexList, geoList, surfacePoints));
            }
        }
        public ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            {
                return new TSplineSurfaceHost(_ts_surface.flatten_vertices(tsVertexList));
            }
        }
        /// <summary>
        /// This overload adds a plane that is converted by PlaneHost; the other overload passes
        /// only the vertices.
        /// </summary>
        public ITSplineSurfaceEntity FlattenVertices(ITSplineVertexEntity[] vertices, IPlaneEntity parallelPlane)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            {
                return new TSplineSurfaceHost(_ts_surface.flatten_vertices(tsVertexList, PlaneHost.PlaneFromIPlaneEntity(parallelPlane)));
            }
        }
        public ITSplineSurfaceEntity DuplicateFaces(ITSplineFaceEntity[] faces)
        {
            using (var tsFaceList = TSplineFaceHost.Wrap(faces))
            {
                return new TSplineSurfaceHost(_ts_surface.duplicate_faces(tsFaceList));
            }
        }
        public ITSplineSurfaceEntity FlipNormals()
        {
            return new TSplineSurfaceHost(_ts_surface.flip_normals());
        }
        public ITSplineSurfaceEntity MakeUniform()
        {
            return new TSplineSurfaceHost(_ts_surface.make_uniform());
        }
        public ITSplineSurfaceEntity Standardize()
        {
            return new TSplineSurfaceHost(_ts_surface.standardize());
        }
        public ITSplineSurfaceEntity MoveVertices(ITSplineVertexEntity[] vertices, IVectorEntity vector, bool onSurface)
        {
            using (var tsVertexList = TSplineVertexHost.Wrap(vertices))
            {
                // The vector is hard-cast to VectorHost, as in the vector Thicken, so other
                // IVectorEntity implementations throw.
                return new TSplineSurfaceHost(_ts_surface.move_vertices(tsVertexList, ((VectorHost)vector).Vector, onSurface));
            }
        }

        /// <summary>
        /// Each read queries the native side again and returns a new array of reflection hosts.
        /// Nothing is cached between reads.
        /// </summary>
        public ITSplineReflectionEntity[] Reflections
        {
            get
            {
                // The native reflection list is fetched through a static call and unwrapped inside
                // the using block. It is disposed once the hosts are built.
                using (var tsReflectionList = TSplineSurface.reflections(_ts_surface))
                {
                    return TSplineReflectionHost.Unwrap(tsReflectionList);
                }
            }
        }

        /// <summary>
        /// Repair is reached through a cast to Topology. Its result is wrapped by the generic
        /// GeometryHost factory, so the returned entity is not guaranteed to be a T-spline surface
        /// host.
        /// </summary>
        public IGeometryEntity Repair()
        {
            return GeometryHost.WrapAsEntity(((Topology)_ts_surface).Repair());
        }

        /// <summary>
        /// This and the following flags query the native surface on every read; no state is kept in
        /// the host.
        /// </summary>
        public bool IsInBoxMode
        {
            get
            {
                return _ts_surface.is_in_box_mode();
            }
        }
        public bool IsExtractable
        {
            get
            {
                return _ts_surface.is_extractable();
            }
        }
        public bool IsClosed
        {
            get
            {
                return _ts_surface.is_closed();
            }
        }
        public bool IsWaterTight
        {
            get
            {
                return _ts_surface.is_water_tight();
            }
        }
        public bool IsStandard
        {
            get
            {
                return _ts_surface.is_standard();
            }
        }

        /// <summary>
        /// scaleFactor is applied during TSM serialization. FromJsonTSM takes its own scaleFactor,
        /// so a round trip reproduces the original size only if matching factors are used.
        /// </summary>
        public override string ToJson(double scaleFactor)
        {
            string tsmStr = TSplineSurface.serialize_as_tsm(_ts_surface, scaleFactor);

            JObject obj = new JObject
            {
                ["$typeid"] = TSMTypeid,
                ["tsm"] = tsmStr,
                ["smooth"] = !_ts_surface.is_in_box_mode()
            };

            // Formatting.None gives single-line JSON, and the empty converter array means no
            // custom converters are used while writing.
            return obj.ToString(Newtonsoft.Json.Formatting.None, new Newtonsoft.Json.JsonConverter []{ });
        }

        /// <summary>
        /// Reads the object written by ToJson. The token must be a JObject, because the as-cast
        /// result is used without a null check.
        /// </summary>
        internal static TSplineSurface FromJsonTSM(JToken token, double scaleFactor)
        {
            JObject obj = token as JObject;

            JToken tsmToken;
            // TryGetValue leaves tsmToken null when the key is absent. The string cast then
            // produces a null string, which is passed to the native deserializer as is.
            obj.TryGetValue("tsm", out tsmToken);

            JToken smoothToken;
            obj.TryGetValue("smooth", out smoothToken);

            // "smooth" must be present and boolean. Newtonsoft's explicit bool conversion throws
            // when smoothToken is null or holds a non-boolean value.
            return TSplineSurface.deserialize_from_tsm((string)tsmToken, scaleFactor, (bool)smoothToken);
        }
    }
}
