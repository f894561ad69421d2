/*
 * Wraps a native T-spline topology so the DesignScript interfaces can query its vertices, edges
 * and faces. Each query asks the native layer for a list, turns each entry into a host object
 * through the static helpers on TSplineVertexHost, TSplineEdgeHost or TSplineFaceHost, and
 * disposes the native list when its using block ends, after the managed array is built. The
 * ITopologyEntity members forward to the T-spline members, so both interfaces share one code path.
 * The Decomposed methods fill several lists in one native call and return them keyed by category
 * name. The only state is the topology given to the constructor, which is also passed to the base
 * class.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ASM = Autodesk.LibG;

namespace Autodesk.LibG
{
    public abstract class TSplineTopologyHost : GeometryHost, ITSplineTopologyEntity
    {
        /// <summary>
        /// The same object handed to the base constructor, held here typed as TSplineTopology so it
        /// can be passed straight to the T-spline native calls.
        /// </summary>
        private TSplineTopology _ts_topology;
        public TSplineTopology TSTopology { get { return _ts_topology; } }

        public TSplineTopologyHost(TSplineTopology tsTopology) : base(tsTopology)
        {
            _ts_topology = tsTopology;
        }

        #region ITSplineTopologyEntity, ITopologyEntity

        /// <summary>
        /// These explicit members call the public T-spline properties below; the T-spline arrays
        /// are returned as the general element arrays through array covariance, so storing an
        /// element of another type into such an array throws ArrayTypeMismatchException.
        /// </summary>
        IVertexEntity[] ITopologyEntity.Vertices { get { return (this as ITSplineTopologyEntity).Vertices; } }
        IEdgeEntity[] ITopologyEntity.Edges { get { return (this as ITSplineTopologyEntity).Edges; } }
        IFaceEntity[] ITopologyEntity.Faces { get { return (this as ITSplineTopologyEntity).Faces; } }

        public ITSplineVertexEntity[] Vertices
        {
            get
            {
                // Topology.vertices yields a general VertexList, so UnwrapAndCast casts each entry
                // to a T-spline vertex and disposes the entry; the list itself is disposed when
                // the using block ends.
                using (var vl = Topology.vertices(_ts_topology)) { return TSplineVertexHost.UnwrapAndCast(vl); }
            }
        }

        public ITSplineEdgeEntity[] Edges
        {
            get
            {
                // Same pattern as Vertices: the general edge list is cast entry by entry, then
                // disposed.
                using (var el = Topology.edges(_ts_topology)) { return TSplineEdgeHost.UnwrapAndCast(el); }
            }
        }

        public ITSplineFaceEntity[] Faces
        {
            get
            {
                // Same pattern as Vertices, for faces.
                using (var fl = Topology.faces(_ts_topology)) { return TSplineFaceHost.UnwrapAndCast(fl); }
            }
        }

        public ITSplineVertexEntity[] RegularVertices
        {
            get
            {
                // The category queries already return T-spline lists, so Unwrap wraps each entry
                // without a cast; the list is disposed after the array is built.
                using (var tsvl = TSplineTopology.regular_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public ITSplineVertexEntity[] StarPointVertices
        {
            get
            {
                using (var tsvl = TSplineTopology.star_point_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public ITSplineVertexEntity[] TPointVertices
        {
            get
            {
                using (var tsvl = TSplineTopology.t_point_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public ITSplineVertexEntity[] NonManifoldVertices
        {
            get
            {
                using (var tsvl = TSplineTopology.non_manifold_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public ITSplineVertexEntity[] BorderVertices
        {
            get
            {
                using (var tsvl = TSplineTopology.border_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public ITSplineVertexEntity[] InnerVertices
        {
            get
            {
                using (var tsvl = TSplineTopology.inner_vertices(_ts_topology))
                {
                    return TSplineVertexHost.Unwrap(tsvl);
                }
            }
        }

        public Dictionary<string, ITSplineVertexEntity[]> DecomposedVertices()
        {
            using (var all = new TSplineVertexList())
            using (var regularVs = new TSplineVertexList())
            using (var tPoints = new TSplineVertexList())
            using (var starPoints = new TSplineVertexList())
            using (var nonManifoldVs = new TSplineVertexList())
            using (var borderVs = new TSplineVertexList())
            using (var innerVs = new TSplineVertexList())
            {
                // All seven lists start empty and are filled by this one call, so the categories
                // come from a single pass over the topology. The arguments are positional:
                // starPoints is passed before tPoints, which differs from the order the lists are
                // declared in, and swapping any two would file vertices under the wrong key.
                TSplineTopology.decomposed_vertices(_ts_topology, all,
                    regularVs, starPoints, tPoints, nonManifoldVs, borderVs, innerVs);

                // Keys are case-sensitive strings, so a caller must use exactly "all", "regular",
                // "tPoints", "starPoints", "nonManifold", "border" or "inner"; for example
                // result["starPoints"] holds what the native call wrote into starPoints.
                var result = new Dictionary<string, ITSplineVertexEntity[]>();
                result["all"] = TSplineVertexHost.Unwrap(all);
                result["regular"] = TSplineVertexHost.Unwrap(regularVs);
                result["tPoints"] = TSplineVertexHost.Unwrap(tPoints);
                result["starPoints"] = TSplineVertexHost.Unwrap(starPoints);
                result["nonManifold"] = TSplineVertexHost.Unwrap(nonManifoldVs);
                result["border"] = TSplineVertexHost.Unwrap(borderVs);
                result["inner"] = TSplineVertexHost.Unwrap(innerVs);
                return result;
            }
        }

        public ITSplineEdgeEntity[] NonManifoldEdges
        {
            get
            {
                using (var tsel = TSplineTopology.non_manifold_edges(_ts_topology))
                {
                    return TSplineEdgeHost.Unwrap(tsel);
                }
            }
        }

        public ITSplineEdgeEntity[] BorderEdges
        {
            get
            {
                using (var tsel = TSplineTopology.border_edges(_ts_topology))
                {
                    return TSplineEdgeHost.Unwrap(tsel);
                }
            }
        }

        public ITSplineEdgeEntity[] InnerEdges
        {
            get
            {
                using (var tsel = TSplineTopology.inner_edges(_ts_topology))
                {
                    return TSplineEdgeHost.Unwrap(tsel);
                }
            }
        }

        public Dictionary<string, ITSplineEdgeEntity[]> DecomposedEdges()
        {
            using (var all = new TSplineEdgeList())
            using (var nonManifoldEs = new TSplineEdgeList())
            using (var borderEs = new TSplineEdgeList())
            using (var innerEs = new TSplineEdgeList())
            {
                // One call fills the four edge lists by position; unlike vertices, edges have no
                // regular category, so the result has no "regular" key.
                TSplineTopology.decomposed_edges(_ts_topology, all,
                    nonManifoldEs, borderEs, innerEs);

                var result = new Dictionary<string, ITSplineEdgeEntity[]>();
                result["all"] = TSplineEdgeHost.Unwrap(all);
                result["nonManifold"] = TSplineEdgeHost.Unwrap(nonManifoldEs);
                result["border"] = TSplineEdgeHost.Unwrap(borderEs);
                result["inner"] = TSplineEdgeHost.Unwrap(innerEs);
                return result;
            }
        }

        public ITSplineFaceEntity[] RegularFaces
        {
            get
            {
                using (var tsfl = TSplineTopology.regular_faces(_ts_topology))
                {
                    return TSplineFaceHost.Unwrap(tsfl);
                }
            }
        }

        public ITSplineFaceEntity[] NGonFaces
        {
            get
            {
                using (var tsfl = TSplineTopology.n_gon_faces(_ts_topology))
                {
                    return TSplineFaceHost.Unwrap(tsfl);
                }
            }
        }

        public ITSplineFaceEntity[] InnerFaces
        {
            get
            {
                using (var tsfl = TSplineTopology.inner_faces(_ts_topology))
                {
                    return TSplineFaceHost.Unwrap(tsfl);
                }
            }
        }

        public ITSplineFaceEntity[] BorderFaces
        {
            get
            {
                using (var tsfl = TSplineTopology.border_faces(_ts_topology))
                {
                    return TSplineFaceHost.Unwrap(tsfl);
                }
            }
        }

        public Dictionary<string, ITSplineFaceEntity[]> DecomposedFaces()
        {
            using (var all = new TSplineFaceList())
            using (var regularFs = new TSplineFaceList())
            using (var nGons = new TSplineFaceList())
            using (var borderFs = new TSplineFaceList())
            using (var innerFs = new TSplineFaceList())
            {
                TSplineTopology.decomposed_faces(_ts_topology,
                    all, regularFs, nGons, borderFs, innerFs);

                // Five keys come back: "all", "nGons", "regular", "border" and "inner", filled
                // from the lists in the positional order regularFs, nGons, borderFs, innerFs
                // passed above.
                var result = new Dictionary<string, ITSplineFaceEntity[]>();
                result["all"] = TSplineFaceHost.Unwrap(all);
                result["nGons"] = TSplineFaceHost.Unwrap(nGons);
                result["regular"] = TSplineFaceHost.Unwrap(regularFs);
                result["border"] = TSplineFaceHost.Unwrap(borderFs);
                result["inner"] = TSplineFaceHost.Unwrap(innerFs);
                return result;
            }
        }

        /// <summary>
        /// The index goes straight to the native lookup with no check here; each call builds a new
        /// host, so two calls with the same index return two separate wrapper objects.
        /// </summary>
        public ITSplineVertexEntity VertexByIndex(int index)
        {
            return new TSplineVertexHost(TSplineTopology.vertex_by_index(_ts_topology, index));
        }

        public ITSplineEdgeEntity EdgeByIndex(int index)
        {
            return new TSplineEdgeHost(TSplineTopology.edge_by_index(_ts_topology, index));
        }

        public ITSplineFaceEntity FaceByIndex(int index)
        {
            return new TSplineFaceHost(TSplineTopology.face_by_index(_ts_topology, index));
        }

        /// <summary>
        /// The native counts are explicitly cast to int to match the interface.
        /// </summary>
        public int VerticesCount { get { return (int)_ts_topology.vertices_count(); } }
        public int EdgesCount { get { return (int)_ts_topology.edges_count(); } }
        public int FacesCount { get { return (int)_ts_topology.faces_count(); } }
        #endregion

    }
}
