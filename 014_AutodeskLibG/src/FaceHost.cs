/*
 * Wraps a native face behind IFaceEntity, giving its edges, vertices, loops, surface and owning
 * geometry as new host objects built on each read. A static helper converts a native FaceList into
 * an array of hosts, and EdgeHost uses it for adjacent faces. The edge and loop lists fetched from
 * the native face are disposed after their elements are wrapped.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class FaceHost : DSObjectHost, IFaceEntity
    {
        protected Face _face;

        public Face Face
        {
            get
            {
                return _face;
            }
        }

        public FaceHost(Face f) : base(f)
        {
            _face = f;
        }

        #region convenience
        public static IFaceEntity[] FaceListToIFaceEntityArray(FaceList faceList)
        {
            List<IFaceEntity> faces = new List<IFaceEntity>(faceList.Count);
            foreach (var c in faceList) faces.Add(new FaceHost(c));
            return faces.ToArray();
        }
        #endregion

        IEdgeEntity[] IFaceEntity.Edges
        {
            get
            {
                // The list is disposed when the block ends, after every edge in it has been handed
                // to a new EdgeHost.
                using (var elist = _face.edges())
                {
                    List<IEdgeEntity> edges = new List<IEdgeEntity>(elist.Count);
                    foreach (var e in elist) edges.Add(new EdgeHost(e));
                    return edges.ToArray();
                }
            }
        }

        IVertexEntity[] IFaceEntity.Vertices
        {
            get
            {
                VertexList vlist = _face.vertices();
                return VertexHost.VertexListToIVertexEntityArray(vlist);
            }
        }

        public ILoopEntity[] Loops
        {
            get
            {
                using (LoopList loopsl = LibG.Face.loops(_face))
                {
                    List<ILoopEntity> loops = new List<ILoopEntity>(loopsl.Count);
                    foreach (var l in loopsl) loops.Add(new LoopHost(l));
                    return loops.ToArray();
                }
            }
        }

        public ISurfaceEntity SurfaceGeometry()
        {
            // Because of the as cast, null is returned if the wrapped geometry is not an
            // ISurfaceEntity.
            return GeometryHost.WrapAsEntity(_face.surface_geometry()) as ISurfaceEntity;
        }

        public IGeometryEntity ParentGeometry
        {
            get
            {
                return GeometryHost.WrapAsEntity(_face.parent());
            }
        }
    }
}
