/*
 * Exposes a native co-edge through ICoEdgeEntity. Every navigation property calls the matching
 * native method and wraps the result in a fresh host (CoEdgeHost, EdgeHost, LoopHost, VertexHost
 * or CurveHost). Nothing is cached, so each read builds a new wrapper. The static helper turns a
 * native CoEdgeList into an array of hosts, and EdgeHost and LoopHost call it after fetching their
 * co-edge lists.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class CoEdgeHost : DSObjectHost, ICoEdgeEntity
    {
        /// <summary>
        /// This is the same object passed to the base constructor, kept here with its native type
        /// so the properties can call co-edge methods directly.
        /// </summary>
        protected CoEdge _coedge;

        #region convenience
        public static ICoEdgeEntity[] CoEdgeListToICoEdgeEntityArray(CoEdgeList cel)
        {
            // The list is sized from the count and keeps the element order; an empty list yields
            // an empty array.
            List<ICoEdgeEntity> coEdges = new List<ICoEdgeEntity>(cel.Count);
            foreach (var c in cel) coEdges.Add(new CoEdgeHost(c));
            return coEdges.ToArray();
        }

        public CoEdge CoEdge
        {
            get
            {
                return _coedge;
            }
        }
        #endregion

        public CoEdgeHost(CoEdge coedge) : base(coedge)
        {
            _coedge = coedge;
        }

        public ICoEdgeEntity Previous
        {
            get
            {
                return new CoEdgeHost(_coedge.previous());
            }
        }

        public ICoEdgeEntity Next
        {
            get
            {
                return new CoEdgeHost(_coedge.next());
            }
        }

        public ICoEdgeEntity Partner
        {
            get
            {
                return new CoEdgeHost(_coedge.partner());
            }
        }

        public IEdgeEntity Edge
        {
            get
            {
                return new EdgeHost(_coedge.edge());
            }
        }

        public ILoopEntity Loop
        {
            get
            {
                return new LoopHost(_coedge.loop());
            }
        }

        public IVertexEntity StartVertex
        {
            get
            {
                return new VertexHost(_coedge.start_vertex());
            }
        }

        public IVertexEntity EndVertex
        {
            get
            {
                return new VertexHost(_coedge.end_vertex());
            }
        }

        public bool Reversed
        {
            get
            {
                return _coedge.reversed();
            }
        }

        public ICurveEntity ParameterCurve
        {
            get
            {
                return new CurveHost(_coedge.parameter_curve());
            }
        }
    }
}
