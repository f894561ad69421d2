/*
 * Wraps a native edge behind IEdgeEntity and converts between native edge lists and arrays of edge
 * hosts. Curve and parent geometry go through GeometryHost.WrapAsEntity, while faces, vertices and
 * co-edges are wrapped directly in FaceHost, VertexHost and CoEdgeHost. The native lists fetched
 * for faces and co-edges are disposed once their elements have been wrapped.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class EdgeHost : DSObjectHost, IEdgeEntity
    {
        protected Edge _edge;

        public Edge Edge
        {
            get
            {
                return _edge;
            }
        }

        public static IEdgeEntity[] EdgeListToIEdgeEntityArray(EdgeList el)
        {
            List<IEdgeEntity> edges = new List<IEdgeEntity>(el.Count);
            foreach (var e in el) edges.Add(new EdgeHost(e));
            return edges.ToArray();
        }

        public static EdgeList EdgeListFromIEdgeEntityArray(IEnumerable<IEdgeEntity> edges)
        {
            // The sequence is counted first so the list can be sized, then enumerated again. Each
            // element must be an EdgeHost, since the as cast gives null for anything else and
            // reading Edge then throws.
            EdgeList el = new EdgeList(edges.Count<IEdgeEntity>());
            foreach (IEdgeEntity e in edges)
            {
                el.Add((e as EdgeHost).Edge);
            }
            return el;
        }

        public EdgeHost(Edge edge) : base(edge)
        {
            _edge = edge;
        }

        ICurveEntity IEdgeEntity.CurveGeometry
        {
            get
            {
                // If the wrapped geometry is not an ICurveEntity, the as cast yields null instead
                // of throwing.
                return GeometryHost.WrapAsEntity(_edge.curve_geometry()) as ICurveEntity;
            }
        }

        IFaceEntity[] IEdgeEntity.AdjacentFaces
        {
            get
            {
                using (var retVal = _edge.adjacent_faces())
                {
                    return FaceHost.FaceListToIFaceEntityArray(retVal);
                }
            }
        }

        IVertexEntity IEdgeEntity.StartVertex
        {
            get
            {
                return new VertexHost(_edge.start_vertex());
            }
        }

        IVertexEntity IEdgeEntity.EndVertex
        {
            get
            {
                return new VertexHost(_edge.end_vertex());
            }
        }

        public ICoEdgeEntity[] CoEdges
        {
            get
            {
                using (var retVal = LibG.Edge.co_edges(this._edge))
                {
                    return CoEdgeHost.CoEdgeListToICoEdgeEntityArray(retVal);
                }
            }
        }

        public IGeometryEntity ParentGeometry
        {
            get
            {
                return GeometryHost.WrapAsEntity(_edge.parent());
            }
        }

    }
}
