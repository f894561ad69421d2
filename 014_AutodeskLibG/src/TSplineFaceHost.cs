/*
 * Wraps a native T-spline face behind ITSplineFaceEntity, which also serves the plain IFaceEntity
 * members. Edge and vertex requests from the plain interface forward to the T-spline versions.
 * Those fetch native lists, cast each element to its T-spline type, wrap it and then dispose the
 * list. Static helpers convert between native face lists and host arrays. Info collects the frame,
 * index, valence and side count into a dictionary.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class TSplineFaceHost : DSObjectHost, ITSplineFaceEntity
    {
        protected TSplineFace _face;

        #region LifeCycle
        public TSplineFace Face
        {
            get
            {
                return _face;
            }
        }

        public TSplineFaceHost(TSplineFace f) : base(f)
        {
            _face = f;
        }

        public ITSplineFaceEntity Clone()
        {
           // Wraps the same native face again with no copy made, so both hosts share it.
           return new TSplineFaceHost(_face);
        }
        #endregion
        #region Convenience Methods
      internal static TSplineFace Wrap(ITSplineFaceEntity face)
      {
         return (face as TSplineFaceHost).Face;
      }
      internal static ITSplineFaceEntity[] UnwrapAndCast(FaceList faceList)
      {
         List<ITSplineFaceEntity> faces = new List<ITSplineFaceEntity>(faceList.Count);
         foreach (var c in faceList)
         {
             // Each plain face is disposed once its cast TSplineFace is inside a new host.
             using(c)
             {
             faces.Add(new TSplineFaceHost(TSplineFace.cast(c)));
             }
         }
         return faces.ToArray();
      }

      internal static ITSplineFaceEntity[] Unwrap(TSplineFaceList tsfaceList)
      {
         List<ITSplineFaceEntity> faces = new List<ITSplineFaceEntity>(tsfaceList.Count);
         foreach (var c in tsfaceList) faces.Add(new TSplineFaceHost(c));
         return faces.ToArray();
      }

      /// <summary>
      /// Each element must be a TSplineFaceHost; a null array or any other entity type makes the
      /// loop throw.
      /// </summary>
      internal static TSplineFaceList Wrap(ITSplineFaceEntity[] tsfaceList)
      {
         TSplineFaceList tsfl = new TSplineFaceList();
         foreach (var fe in tsfaceList)
         {
            tsfl.Add((fe as TSplineFaceHost).Face);
         }
         return tsfl;
      }

      IEdgeEntity[] IFaceEntity.Edges
      { 
          get 
          { 
               // Array covariance returns the T-spline edge array directly as IEdgeEntity[], with
               // no per-element copy.
               ITSplineEdgeEntity[] edges = ((ITSplineFaceEntity)this).Edges;
               return edges;
          } 
      }

      IVertexEntity[] IFaceEntity.Vertices
      { 
          get 
          { 
              ITSplineVertexEntity[] vertices = ((ITSplineFaceEntity) this).Vertices;
              return vertices;
          } 
      }

      ITSplineEdgeEntity[] ITSplineFaceEntity.Edges
      {
          get
          {
              using (var elist = _face.edges())
              {
                  return TSplineEdgeHost.UnwrapAndCast(elist);
              }
          }
      }

      ITSplineVertexEntity[] ITSplineFaceEntity.Vertices
        {
            get
            {
                using (var vlist = _face.vertices())
                {
                return TSplineVertexHost.UnwrapAndCast(vlist);
                }
            }
        }

      ILoopEntity[] IFaceEntity.Loops
      {
          get 
          {
              // The loops come from the plain Face API, so they are wrapped as LoopHost objects,
              // not as T-spline types.
              using (LoopList loopsl = LibG.Face.loops(this._face))
              {
                  List<ILoopEntity> loops = new List<ILoopEntity>(loopsl.Count);
                  foreach (var l in loopsl) loops.Add(new LoopHost(l));
                  return loops.ToArray();
              }
          }
      }

        public ISurfaceEntity SurfaceGeometry()
      {
		 // Unlike FaceHost, the surface is wrapped straight in a SurfaceHost instead of going
		 // through GeometryHost.WrapAsEntity, so there is no as cast that could produce null.
		 return new SurfaceHost(_face.surface_geometry());
      }

      ITSplineUVNFrameEntity ITSplineFaceEntity.UVNFrame
      {
          get { return new TSplineUVNFrameHost(_face.uv_n_frame()); }
      }
      int ITSplineFaceEntity.Index
      {
          get { return _face.index(); }
      }
      int ITSplineFaceEntity.Valence
      {
          get { return _face.valence(); }
      }
      int ITSplineFaceEntity.Sides
      {
          get { return _face.sides(); }
      }
      #endregion
      #region Bag of Methods on TSplineFace
      public Dictionary<string, object> Info()
        {
           Dictionary<string, object> ret = new Dictionary<string, object>();
           // Values are read from the native face on each call, with a new frame host under
           // uvnFrame.
           ret["uvnFrame"] = new TSplineUVNFrameHost(_face.uv_n_frame());
           ret["index"] = _face.index();
           ret["valence"] = _face.valence();
           ret["sides"] = _face.sides();
           return ret;
        }
      #endregion
    }
}
