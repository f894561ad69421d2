/*
 * Managed handle for a native arc, derived from Curve. The static factories build arcs from
 * points, fillets, a best fit, angles or tangents. Each factory returns null when the native side
 * gives back a zero pointer, and otherwise a new Arc that owns the pointer. Instance methods read
 * the centre, radius, angles, axis, normal and endpoints, and reverse changes the arc in place.
 * Every call rethrows a pending native error after it returns.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class Arc : Curve {
  /// <summary>
  /// This handle and ownership flag are kept apart from whatever the base class stores from the
  /// upcast pointer, so one Arc guards two native references.
  /// </summary>
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true. swigCMemOwnDerived alone
  /// follows cMemoryOwn, and Dispose releases each side separately.
  /// </summary>
  internal Arc(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Arc_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Arc obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases this class's handle first, then calls base.Dispose inside the same lock so the Curve
  /// side is released too. The zero check turns a repeat call into a no-op at this level.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Arc(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when the native cast yields a zero pointer. The new modifier hides an inherited
  /// static cast with the same name.
  /// </summary>
  public new static Arc cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Arc_cast(Geometry.getCPtr(arg0));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_three_points(Point start, Point help, Point end) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_three_points(Point.getCPtr(start), Point.getCPtr(help), Point.getCPtr(end));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_center_point_start_point_end_point(Point center_point, Point start_point, Point end_point) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_center_point_start_point_end_point(Point.getCPtr(center_point), Point.getCPtr(start_point), Point.getCPtr(end_point));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// sweep_angle and normal are passed straight through; no unit conversion or validation is done
  /// here.
  /// </summary>
  public static Arc by_center_point_start_point_sweep_angle(Point cp, Point sp, double sweep_angle, Vector normal) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_center_point_start_point_sweep_angle(Point.getCPtr(cp), Point.getCPtr(sp), sweep_angle, Vector.getCPtr(normal));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_fillet(Curve curve1, Curve curve2, double radius) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_fillet(Curve.getCPtr(curve1), Curve.getCPtr(curve2), radius);
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_fillet_tangent_to_curve(Curve curve1, Curve curveTangentTo, Curve curve2) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_fillet_tangent_to_curve(Curve.getCPtr(curve1), Curve.getCPtr(curveTangentTo), Curve.getCPtr(curve2));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_best_fit_through_points(PointList points) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_best_fit_through_points(PointList.getCPtr(points));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// start and end are forwarded as given. Nothing here checks their order or the sign of radius.
  /// </summary>
  public static Arc by_center_point_radius_angle(Point center, double radius, double start, double end, Vector normal) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_center_point_radius_angle(Point.getCPtr(center), radius, start, end, Vector.getCPtr(normal));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the other factories, this returns an ArcList. The list is always wrapped, with no
  /// zero-pointer check, because a list rather than a single arc comes back.
  /// </summary>
  public static ArcList by_start_end_and_tangencies(Point point1, Vector tangent1, Point point2, Vector tangent2) {
    ArcList ret = new ArcList(LibGPINVOKE.Arc_by_start_end_and_tangencies(Point.getCPtr(point1), Vector.getCPtr(tangent1), Point.getCPtr(point2), Vector.getCPtr(tangent2)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Arc by_start_point_end_point_start_tangent(Point point1, Point point2, Vector tangent) {
    IntPtr cPtr = LibGPINVOKE.Arc_by_start_point_end_point_start_tangent(Point.getCPtr(point1), Point.getCPtr(point2), Vector.getCPtr(tangent));
    Arc ret = (cPtr == IntPtr.Zero) ? null : new Arc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the other Point and Vector accessors below, this wraps the returned pointer with
  /// ownership, so the caller is responsible for disposing the result.
  /// </summary>
  public Point center_point() {
    Point ret = new Point(LibGPINVOKE.Arc_center_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point start_point() {
    Point ret = new Point(LibGPINVOKE.Arc_start_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point end_point() {
    Point ret = new Point(LibGPINVOKE.Arc_end_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double radius() {
    double ret = LibGPINVOKE.Arc_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector major_axis() {
    Vector ret = new Vector(LibGPINVOKE.Arc_major_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal() {
    Vector ret = new Vector(LibGPINVOKE.Arc_normal(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double start_angle() {
    double ret = LibGPINVOKE.Arc_start_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double sweep_angle() {
    double ret = LibGPINVOKE.Arc_sweep_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_closed() {
    bool ret = LibGPINVOKE.Arc_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mutates this arc in place, unlike extrude and the factories, which return new objects.
  /// </summary>
  public void reverse() {
    LibGPINVOKE.Arc_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null rather than throwing when the native extrusion gives a zero pointer, unless an
  /// error is pending.
  /// </summary>
  public override Surface extrude(double dist) {
    IntPtr cPtr = LibGPINVOKE.Arc_extrude(swigCPtr, dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
