/*
 * Wraps a native vertex of ordinary topology for the DesignScript interfaces. Adjacent edges and
 * faces are fetched as native lists, converted by the edge and face host helpers and disposed
 * afterwards; the point and the parent geometry get a new wrapper on each read.
 */
using System;
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ASM = Autodesk.LibG;

namespace Autodesk.LibG
{
    public class VertexHost : DSObjectHost, IVertexEntity
    {
        protected Vertex _vertex;
        public Vertex Vertex { get { return _vertex; } }

        public VertexHost(Vertex v) : base(v) { _vertex = v; }

        /// <summary>
        /// Wraps each entry directly and returns an array of the same length; the list itself is
        /// not disposed here.
        /// </summary>
        public static IVertexEntity[] VertexListToIVertexEntityArray(VertexList vertexList)
        {
            var vertices = new List<IVertexEntity>(vertexList.Count);
            foreach (var v in vertexList) { vertices.Add(new VertexHost(v)); }
            return vertices.ToArray();
        }

        #region IVertexEntity

        IPointEntity IVertexEntity.PointGeometry => new PointHost(_vertex.point_geometry());

        IEdgeEntity[] IVertexEntity.AdjacentEdges
        {
            get { using(var es = _vertex.adjacent_edges()){ return EdgeHost.EdgeListToIEdgeEntityArray(es); } }
        }

        IFaceEntity[] IVertexEntity.AdjacentFaces
        {
            get { using (var faces = _vertex.adjacent_faces()) { return FaceHost.FaceListToIFaceEntityArray(faces); } }
        }
        #endregion

        #region IEntity
        /// <summary>
        /// Each read wraps the native parent through GeometryHost.WrapAsEntity, so a new wrapper is
        /// returned every time.
        /// </summary>
        public IGeometryEntity ParentGeometry => GeometryHost.WrapAsEntity(_vertex.parent());
        #endregion
    }
}
