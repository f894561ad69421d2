/*
 * Exposes a native T-spline UVN frame, a position plus U, V and normal vectors, through
 * ITSplineUVNFrameEntity, building a new point or vector host on every property read.
 */
using Autodesk.DesignScript.Interfaces;
using Autodesk.DesignScript.Geometry;
using ASM = Autodesk.LibG;

namespace Autodesk.LibG
{
    public class TSplineUVNFrameHost : DSObjectHost, ITSplineUVNFrameEntity
    {
        protected TSplineUVNFrame _uvnFrame;
        public TSplineUVNFrame UvnFrame { get { return _uvnFrame; } }


        public TSplineUVNFrameHost(TSplineUVNFrame uvnFrame) : base(uvnFrame)
        {
            _uvnFrame = uvnFrame;
        }

        #region ITSplineUVNFrame
        /// <summary>
        /// A null entity, or one that is not a TSplineUVNFrameHost, makes the as-cast give null, so
        /// reading UvnFrame throws NullReferenceException.
        /// </summary>
        internal static TSplineUVNFrame Wrap(ITSplineUVNFrameEntity tsUvnFrameEntity)
        {
            return (tsUvnFrameEntity as TSplineUVNFrameHost).UvnFrame;
        }

        IPointEntity ITSplineUVNFrameEntity.Position => new PointHost(_uvnFrame.position());
        IVectorEntity ITSplineUVNFrameEntity.U => new VectorHost(_uvnFrame.u());
        IVectorEntity ITSplineUVNFrameEntity.V => new VectorHost(_uvnFrame.v());
        IVectorEntity ITSplineUVNFrameEntity.Normal => new VectorHost(_uvnFrame.normal());
        #endregion
    }
}
