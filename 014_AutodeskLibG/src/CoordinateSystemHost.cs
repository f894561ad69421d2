using Autodesk.DesignScript.Interfaces;

namespace Autodesk.LibG
{
    /// <summary>
    /// Wraps a kernel coordinate system, which curves and planes hand back and transforms take.
    /// </summary>
    public class CoordinateSystemHost : GraphicItemHost, ICoordinateSystemEntity
    {
        protected CoordinateSystem _coordinateSystem;

        public CoordinateSystem CoordinateSystem => _coordinateSystem;

        public CoordinateSystemHost(CoordinateSystem cs) : base(cs)
        {
            _coordinateSystem = cs;
        }

        /// <summary>
        /// Only works for entities made by this layer; any other entity makes the "as" cast null
        /// and throws.
        /// </summary>
        public static CoordinateSystem CoordinateSystemFromICoordinateSystemEntity(ICoordinateSystemEntity cse)
        {
            return (cse as CoordinateSystemHost).CoordinateSystem;
        }
    }
}
