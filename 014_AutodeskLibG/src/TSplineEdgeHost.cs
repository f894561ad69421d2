/*
 * Wraps a native T-spline edge so it can serve both as a plain IEdgeEntity and as an
 * ITSplineEdgeEntity. The IEdgeEntity members for faces and vertices forward to their T-spline
 * counterparts. Those fetch native results, cast them to the T-spline types and wrap them, so
 * plain callers still receive T-spline hosts. Static helpers move between native edge lists and
 * host arrays in both directions. Info gathers the frame, the index and the border and manifold
 * flags into one dictionary.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class TSplineEdgeHost : DSObjectHost, ITSplineEdgeEntity
    {
        protected TSplineEdge _edge;

        public TSplineEdge Edge
        {
            get
            {
                return _edge;
            }
        }

       #region LifeCycle

        public TSplineEdgeHost(TSplineEdge edge) : base(edge)
        {
            _edge = edge;
        }

        public ITSplineEdgeEntity Clone()
        {
           // Wraps the same native edge again rather than copying it, so both hosts refer to one
           // edge.
           return new TSplineEdgeHost(_edge);
        }
      #endregion
      #region Convenience Methods
      internal static TSplineEdge Wrap(ITSplineEdgeEntity edge)
      {
         // Expects a TSplineEdgeHost; any other implementation makes the as cast null and the Edge
         // read throw.
         return (edge as TSplineEdgeHost).Edge;
      }

      internal static ITSplineEdgeEntity[] UnwrapAndCast(EdgeList el)
      {
         List<ITSplineEdgeEntity> edges = new List<ITSplineEdgeEntity>(el.Count);
         foreach (var c in el)
         {
             // Each plain edge from the list is disposed after its cast T-spline edge has been
             // wrapped, so the host keeps only the cast result.
             using (c)
             {
                 edges.Add(new TSplineEdgeHost(TSplineEdge.cast(c)));
             }
         }
         return edges.ToArray();
      }

      internal static ITSplineEdgeEntity[] Unwrap(TSplineEdgeList tsel)
      {
         List<ITSplineEdgeEntity> edges = new List<ITSplineEdgeEntity>(tsel.Count);
         foreach (var c in tsel) edges.Add(new TSplineEdgeHost(c));
         return edges.ToArray();
      }

      internal static TSplineEdgeList Wrap(IEnumerable<ITSplineEdgeEntity> edges)
      {
         // The list starts empty and grows as the sequence is enumerated once, keeping the input
         // order.
         TSplineEdgeList tsel = new TSplineEdgeList();
         foreach (var e in edges)
         {
            tsel.Add((e as TSplineEdgeHost).Edge);
         }
         return tsel;
      }
      #endregion

      #region IEdgeEntityMethods

      IFaceEntity[] IEdgeEntity.AdjacentFaces
      { 
          get 
          { 
               // Array covariance lets the ITSplineFaceEntity array be returned as IFaceEntity[]
               // without copying.
               ITSplineFaceEntity[] faces = ((ITSplineEdgeEntity)this).AdjacentFaces;
               return faces;
          } 
      }

      IVertexEntity IEdgeEntity.StartVertex
      { 
          get 
          { 
              return ((ITSplineEdgeEntity)this).StartVertex;
          } 
      }

      IVertexEntity IEdgeEntity.EndVertex
      { 
          get 
          { 
              return ((ITSplineEdgeEntity)this).EndVertex;
          } 
      }

      ICurveEntity IEdgeEntity.CurveGeometry
      { 
          get
          { 
              return GeometryHost.WrapAsEntity(_edge.curve_geometry()) as ICurveEntity;
          } 
      }

      ITSplineFaceEntity[] ITSplineEdgeEntity.AdjacentFaces
      {
          get
          {
              using (var faceList = _edge.adjacent_faces())
              {
                  return TSplineFaceHost.UnwrapAndCast(faceList);
              }
          }
      }

        ICoEdgeEntity[] IEdgeEntity.CoEdges
        {
            get
            {
                using (var retVal = LibG.Edge.co_edges(this._edge))
                {
                    return CoEdgeHost.CoEdgeListToICoEdgeEntityArray(retVal);
                }
            }
        }

      ITSplineVertexEntity ITSplineEdgeEntity.StartVertex
      {
          get
          {
             // The vertex returned by the native call is disposed after casting, and only the cast
             // TSplineVertex is kept in the new host.
             using (var vertex = _edge.start_vertex())
              {
                 return new TSplineVertexHost(TSplineVertex.cast(vertex));
              }
          }
      }

      ITSplineVertexEntity ITSplineEdgeEntity.EndVertex
      {
          get
          {
             using (var vertex = _edge.end_vertex())
             {
                 return new TSplineVertexHost(TSplineVertex.cast(vertex));
             }
          }
      }

      ITSplineUVNFrameEntity ITSplineEdgeEntity.UVNFrame
      {
          get { return new TSplineUVNFrameHost(_edge.uv_n_frame()); }
      }

      int ITSplineEdgeEntity.Index
      {
          get { return _edge.index(); }
      }

      bool ITSplineEdgeEntity.IsBorder
      {
          get { return _edge.is_border(); }
      }

      bool ITSplineEdgeEntity.IsManifold
      {
          get { return _edge.is_manifold(); }
      }
      #endregion
      #region Bag of Methods for Edge
      /// <summary>
      /// Each value is read from the native edge at call time. The keys are fixed strings, and
      /// uvnFrame holds a new frame host.
      /// </summary>
      public Dictionary<string, object> Info()
        {
           Dictionary<string, object> ret = new Dictionary<string, object>();

           ret["uvnFrame"] = new TSplineUVNFrameHost(_edge.uv_n_frame());
           ret["index"] = _edge.index();
           ret["isBorder"] = _edge.is_border();
           ret["isManifold"] = _edge.is_manifold();

            return ret;
        }
      #endregion
    }

}
