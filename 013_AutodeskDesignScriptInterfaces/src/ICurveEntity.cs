/*
 * The operations every curve type shares; arcs, circles, lines, ellipses, helices, NURBS curves
 * and poly-curves all extend it. Curves are queried by parameter, length or point and are
 * extended, trimmed, split, offset, extruded, swept and converted, and every member returns a
 * value.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICurveEntity : IGeometryEntity
    {
        IPointEntity StartPoint { get; }
        IPointEntity EndPoint { get; }
        bool IsClosed { get; }
        bool IsPlanar { get; }
        double Length { get; }
        IVectorEntity Normal { get; }
        ICurveEntity[] ApproximateWithArcAndLineSegments();
        double SegmentLengthAtParameter(double param);
        /// <summary>
        /// These are methods, unlike the StartPoint and EndPoint properties, and they give the
        /// curve's first and last parameter values.
        /// </summary>
        double StartParameter();
        double EndParameter();
        /// <summary>
        /// Called on one curve with the others to join, and the result is always a poly-curve.
        /// </summary>
        IPolyCurveEntity Join(ICurveEntity[] curves);
        ICurveEntity Extend(double distance, IPointEntity pickSide);
        ICurveEntity ExtendEnd(double distance);
        ICurveEntity ExtendStart(double distance);
        /// <summary>
        /// The three overloads take a distance, a direction, or both; ExtrudeAsSolid mirrors them
        /// but returns a solid instead of a surface.
        /// </summary>
        ISurfaceEntity Extrude(double distance);
        ISurfaceEntity Extrude(IVectorEntity direction);
        ISurfaceEntity Extrude(IVectorEntity direction, double distance);
        ISolidEntity ExtrudeAsSolid(double distance);
        ISolidEntity ExtrudeAsSolid(IVectorEntity direction);
        ISolidEntity ExtrudeAsSolid(IVectorEntity direction, double distance);
        /// <summary>
        /// Sweeps along path; each sweep has an overload taking cutEndOff, and SweepAsSolid returns
        /// a solid.
        /// </summary>
        ISurfaceEntity SweepAsSurface(ICurveEntity path);
        ISurfaceEntity SweepAsSurface(ICurveEntity path, bool cutEndOff);
        ISolidEntity SweepAsSolid(ICurveEntity path);
        ISolidEntity SweepAsSolid(ICurveEntity path, bool cutEndOff);
        double SegmentLengthBetweenParameters(double startParam, double endParam);
        /// <summary>
        /// The misspelt name is kept beside HorizontalFrameAtParameter; both give the same frame.
        /// </summary>
        ICoordinateSystemEntity HorizantalFrameAtParameter(double param);
        ICoordinateSystemEntity HorizontalFrameAtParameter(double param);
        IVectorEntity NormalAtParameter(double param);
        IVectorEntity NormalAtParameter(double param, bool side);
        ICurveEntity Offset(double distance);
        /// <summary>
        /// Unlike Offset, this returns an array and also takes a plane normal.
        /// </summary>
        ICurveEntity[] OffsetMany(double distance, IVectorEntity planeNormal);
        /// <summary>
        /// These map a segment length, a chord length measured from a given parameter, or a point
        /// back to a parameter value.
        /// </summary>
        double ParameterAtSegmentLength(double segmentLength);
        double ParameterAtChordLength(double chordLength, double parameter, bool forward);
        double ParameterAtPoint(IPointEntity point);
        /// <summary>
        /// Splitting returns an array of curves, whether the curve is cut at parameters or at
        /// points.
        /// </summary>
        ICurveEntity[] SplitByParameter(double[] parameters);
        ICurveEntity[] SplitByPoints(IPointEntity[] points);
        ICurveEntity TrimByParameter(double startParameter, double endParameter);
        ICurveEntity TrimByStartParameter(double startParameter);
        ICurveEntity TrimByEndParameter(double endParameter);
        /// <summary>
        /// Unlike TrimByParameter, these return arrays of curves; TrimSegmentsByParameter also has
        /// an overload taking discardEvenSegments.
        /// </summary>
        ICurveEntity[] TrimInteriorByParameter(double startParameter, double endParameter);
        ICurveEntity[] TrimSegmentsByParameter(double[] parameters);
        ICurveEntity[] TrimSegmentsByParameter(double[] parameters, bool discardEvenSegments);
        ISurfaceEntity Patch();
        IGeometryEntity[] Project(IGeometryEntity iGeometryEntity, IVectorEntity iVectorEntity);
        IPointEntity PointAtSegmentLength(double segmentLength);
        /// <summary>
        /// divisions is an integer count, and both methods return an array of points.
        /// </summary>
        IPointEntity[] PointsAtEqualSegmentLength(int divisions);
        IPointEntity[] PointsAtEqualChordLength(int divisions);
        IPointEntity PointAtChordLength(double chordLength, double parameterLocation, bool forward);
        IPointEntity[] PointsAtSegmentLengthFromPoint(IPointEntity point, double segmentLength);
        IPointEntity[] PointsAtChordLengthFromPoint(IPointEntity point, double chordLength);
        ICoordinateSystemEntity CoordinateSystemAtSegmentLength(double segmentLength);
        IPlaneEntity PlaneAtSegmentLength(double segmentLength);
        IPointEntity PointAtParameter(double param);
        ICoordinateSystemEntity CoordinateSystemAtParameter(double param);
        IPlaneEntity PlaneAtParameter(double param);
        ICurveEntity PullOntoPlane(IPlaneEntity plane);
        ICurveEntity PullOntoSurface(ISurfaceEntity surface);
        ICurveEntity Reverse();
        IVectorEntity TangentAtParameter(double param);
        /// <summary>
        /// Returns the NURBS form as INurbsCurveEntity, which itself extends this interface.
        /// </summary>
        INurbsCurveEntity ToNurbsCurve();
        ICurveEntity CurveByPullingOntoPlane(IPlaneEntity plane);
        ICurveEntity Simplify(double tolerance);
    }
}
