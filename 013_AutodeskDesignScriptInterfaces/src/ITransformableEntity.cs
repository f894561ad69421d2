/*
 * Declares the transform operations a geometry entity offers: translation, mapping between
 * coordinate systems, rotation, uniform and per-axis scaling, scaling by picked points, and
 * mirroring. Each one returns an ITransformableEntity, so calls can be chained one after another.
 */
using System.Xml.Serialization;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ITransformableEntity
    {
        ITransformableEntity Translate(double x = 0.0, double y = 0.0, double z = 0.0);
        ITransformableEntity Translate(IVectorEntity vec);
        /// <summary>
        /// A call that passes only a vector binds to the one-parameter overload above, because C#
        /// prefers the candidate that needs no default arguments. This overload is chosen only when
        /// a distance is given.
        /// </summary>
        ITransformableEntity Translate(IVectorEntity vec, double dist = 0.0);
        ITransformableEntity Transform(ICoordinateSystemEntity cs);
        ITransformableEntity TransformFromTo(ICoordinateSystemEntity from, ICoordinateSystemEntity to);
        ITransformableEntity Rotate(IPointEntity origin, IVectorEntity axis, double degrees = 0.0);
        ITransformableEntity Rotate(IPlaneEntity origin, double degrees = 0.0);
        /// <summary>
        /// For the same reason, Scale(2.0) resolves here rather than to the three-factor overload.
        /// </summary>
        ITransformableEntity Scale(double scale_factor = 1.0);
        ITransformableEntity Scale(double xScaleFactor = 1.0, double yScaleFactor = 1.0, double zScaleFactor = 1.0);
        ITransformableEntity Scale(IPointEntity origin, double scaleFactor = 1.0);
        ITransformableEntity Scale(IPlaneEntity basePlane, double xScaleFactor = 1.0, double yScaleFactor = 1.0, double zScaleFactor = 1.0);
        ITransformableEntity Scale(IPointEntity basePoint, IPointEntity pick0, IPointEntity pick1);
        ITransformableEntity Scale1D(IPointEntity basePoint, IPointEntity pick0, IPointEntity pick1);
        ITransformableEntity Scale2D(IPlaneEntity basePlane, IPointEntity pick0, IPointEntity pick1);
        ITransformableEntity Mirror(IPlaneEntity mirrorPlane);
    }
}
