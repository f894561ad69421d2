/*
 * Wraps a native T-spline vertex for the DesignScript interfaces and supplies the static
 * converters that other hosts use to move between native vertex lists and managed arrays.
 * Adjacency queries fetch a native list, convert it with the edge or face host helpers and dispose
 * the list. The general IVertexEntity members forward to the T-spline versions, and Info gathers
 * the per-vertex properties into a name-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ASM = Autodesk.LibG;

namespace Autodesk.LibG
{
    public class TSplineVertexHost : DSObjectHost, ITSplineVertexEntity
    {
        protected TSplineVertex _vertex;
        public TSplineVertex Vertex { get { return _vertex; } }

        public TSplineVertexHost(TSplineVertex v) : base(v) { _vertex = v; }

        /// <summary>
        /// Builds a second wrapper around the same native vertex reference rather than copying the
        /// vertex.
        /// </summary>
        public ITSplineVertexEntity Clone() { return new TSplineVertexHost(_vertex); }

        #region ITSplineVertex

        /// <summary>
        /// A null argument or one of another host type makes the as-cast give null, so this throws
        /// NullReferenceException.
        /// </summary>
        internal static TSplineVertex Wrap(ITSplineVertexEntity vertex) { return (vertex as TSplineVertexHost).Vertex; }

        /// <summary>
        /// For native calls that return a general VertexList: each entry is cast to a T-spline
        /// vertex, the cast result is wrapped, and the original entry is disposed when its using
        /// block ends; the list itself is left for the caller to dispose.
        /// </summary>
        internal static ITSplineVertexEntity[] UnwrapAndCast(VertexList vl)
        {
            var vertices = new List<ITSplineVertexEntity>(vl.Count);
            foreach (var v in vl)
            {
                using (v) { vertices.Add(new TSplineVertexHost(TSplineVertex.cast(v))); }
            }
            return vertices.ToArray();
        }

        /// <summary>
        /// Entries are already T-spline vertices, so they are wrapped as they are with no cast and
        /// no per-entry disposal; the caller disposes the list.
        /// </summary>
        internal static ITSplineVertexEntity[] Unwrap(TSplineVertexList tsvl)
        {
            var vertices = new List<ITSplineVertexEntity>(tsvl.Count);
            foreach (var v in tsvl) { vertices.Add(new TSplineVertexHost(v)); }
            return vertices.ToArray();
        }

        /// <summary>
        /// Reverse of Unwrap, returning a new native list that this method does not dispose; any
        /// element that is null or not a TSplineVertexHost throws NullReferenceException.
        /// </summary>
        internal static TSplineVertexList Wrap(IEnumerable<ITSplineVertexEntity> vertices)
        {
            var tsVertices = new TSplineVertexList();
            foreach (var v in vertices) { tsVertices.Add((v as TSplineVertexHost).Vertex); }
            return tsVertices;
        }
        #endregion

        #region IVertexEntity

        IEdgeEntity[] IVertexEntity.AdjacentEdges
            => (this as ITSplineVertexEntity).AdjacentEdges;

        IFaceEntity[] IVertexEntity.AdjacentFaces
            => (this as ITSplineVertexEntity).AdjacentFaces;

        IPointEntity IVertexEntity.PointGeometry => new PointHost(_vertex.point_geometry());

        ITSplineEdgeEntity[] ITSplineVertexEntity.AdjacentEdges
        {
            get
            {
                using (var es = _vertex.adjacent_edges())
                {
                    return TSplineEdgeHost.UnwrapAndCast(es);
                }
            }
        }

        ITSplineFaceEntity[] ITSplineVertexEntity.AdjacentFaces
        {
            get
            {
                using (var es = _vertex.adjacent_faces())
                {
                    return TSplineFaceHost.UnwrapAndCast(es);
                }
            }
        }

        ITSplineUVNFrameEntity ITSplineVertexEntity.UVNFrame => new TSplineUVNFrameHost(_vertex.uv_n_frame());
        int ITSplineVertexEntity.Index => _vertex.index();
        bool ITSplineVertexEntity.IsStarPoint => _vertex.is_star_point();
        bool ITSplineVertexEntity.IsTPoint => _vertex.is_t_point();
        bool ITSplineVertexEntity.IsManifold => _vertex.is_manifold();
        int ITSplineVertexEntity.Valence => _vertex.valence();
        int ITSplineVertexEntity.FunctionalValence => _vertex.functional_valence();
        #endregion

        /// <summary>
        /// Every value is read fresh from the native vertex on each call, and the keys are the
        /// ITSplineVertexEntity property names in camel case, e.g. "functionalValence".
        /// </summary>
        public Dictionary<string, object> Info()
        {
            var info = new Dictionary<string, object>();
            info["uvnFrame"] = new TSplineUVNFrameHost(_vertex.uv_n_frame());
            info["index"] = _vertex.index();
            info["isStarPoint"] = _vertex.is_star_point();
            info["isTPoint"] = _vertex.is_t_point();
            info["isManifold"] = _vertex.is_manifold();
            info["valence"] = _vertex.valence();
            info["functionalValence"] = _vertex.functional_valence();
            return info;
        }
    }
}
