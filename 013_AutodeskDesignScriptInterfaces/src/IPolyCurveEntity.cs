/*
 * A curve made of several joined curves. It counts and lists them, measures its width and height
 * in a given coordinate system, and extends, closes, offsets, fillets and heals itself, each
 * operation returning a curve, curves or a poly-curve.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPolyCurveEntity : ICurveEntity
    {
        IPointEntity[] Points { get; }
        int NumberOfCurves { get; }
        ICurveEntity[] Curves();
        ICurveEntity CurveAtIndex(int index, bool endOrStart);
        double Width(ICoordinateSystemEntity coordinateSystem);
        double Height(ICoordinateSystemEntity coordinateSystem);
        IPlaneEntity BasePlane();
        IPolyCurveEntity ExtendWithEllipse(double length, double radius1, double radius2, double endEllipseParameter, bool endOrStart);
        IPolyCurveEntity ExtendWithArc(double length, double radius, bool endOrStart);
        IPolyCurveEntity CloseWithLine();
        IPolyCurveEntity CloseWithLineAndTangentArcs(double radiusAtStart, double radiusAtEnd);
        ICurveEntity Offset(double distance, bool extendCircular);
        /// <summary>
        /// The Scaling attribute tags signedDistance as a linear measure.
        /// </summary>
        ICurveEntity[] OffsetMany([Scaling(Scaling.ScalingDimensionEnum.Linear)] double signedDistance, bool extendCircular, IVectorEntity planeNormal);
        IPolyCurveEntity Fillet(double radius, bool rightSide);
        /// <summary>
        /// trimLength defaults to 0, so Heal() needs no argument.
        /// </summary>
        IPolyCurveEntity Heal(double trimLength = 0);
    }
}
