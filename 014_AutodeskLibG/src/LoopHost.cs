/*
 * Wraps a native loop behind ILoopEntity, returning its face, its co-edges as a CoEdgeHost array,
 * and whether the loop is external.
 */
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class LoopHost : DSObjectHost, ILoopEntity
    {
        protected Loop _loop;

        public Loop Loop
        {
            get
            {
                return _loop;
            }
        }

        public LoopHost(Loop l) : base(l)
        {
            _loop = l;
        }

        public IFaceEntity Face
        {
            get
            {
                return new FaceHost(_loop.face());
            }
        }

        public ICoEdgeEntity[] CoEdges
        {
            get
            {
                // The native co-edge list is disposed once CoEdgeListToICoEdgeEntityArray has
                // wrapped each element; an empty loop gives an empty array.
                using (var retVal = LibG.Loop.co_edges(_loop))
                {
                    return CoEdgeHost.CoEdgeListToICoEdgeEntityArray(retVal);
                }
            }
        }

        public bool IsExternal
        {
            get
            {
                return _loop.is_external();
            }
        }
    }
}
