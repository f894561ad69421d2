/*
 * Wraps a native TSplineInitialSymmetry so it can be used as an ITSplineInitialSymmetryEntity,
 * forwarding each query to the native object, while Wrap recovers the native object from the
 * interface.
 */
using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    public class TSplineInitialSymmetryHost : DSObjectHost, ITSplineInitialSymmetryEntity
    {
        TSplineInitialSymmetry _ts_symmetry;

        public TSplineInitialSymmetry Symmetry
        {
            get { return _ts_symmetry; }
        }

        internal static TSplineInitialSymmetry Wrap(ITSplineInitialSymmetryEntity tsSymmetryEntity)
        {
            // The as-cast yields null for a null argument or any other implementation, and the
            // next line then throws NullReferenceException.
            var tsSymmetry = (tsSymmetryEntity as TSplineInitialSymmetryHost);
            return tsSymmetry.Symmetry;
        }

        public TSplineInitialSymmetryHost(TSplineInitialSymmetry symmetry) : base(symmetry)
        {
            _ts_symmetry = symmetry;
        }

        #region ITSplineInitialSymmetryEntity members

        /// <summary>
        /// These are explicit interface members, reachable only through the interface, and each
        /// call queries the native object anew.
        /// </summary>
        bool ITSplineInitialSymmetryEntity.XAxis => _ts_symmetry.x_axis();

        bool ITSplineInitialSymmetryEntity.YAxis => _ts_symmetry.y_axis();

        bool ITSplineInitialSymmetryEntity.ZAxis => _ts_symmetry.z_axis();

        bool ITSplineInitialSymmetryEntity.IsRadial => _ts_symmetry.is_radial();

        int ITSplineInitialSymmetryEntity.RadialSymmetryFaces => _ts_symmetry.radial_symmetry_faces();

        #endregion
    }
}
