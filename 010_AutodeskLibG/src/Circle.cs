/*
 * Wraps a native circle object for managed callers: static factories and cast ask the native
 * library for a new object and wrap the returned pointer, while instance queries pass the held
 * pointer back to it. Every native call is followed by a check of the pending-exception slot, so a
 * native error surfaces as a managed exception on the calling thread. Each Circle holds its own
 * handle beside the upcast handle kept by its Curve base, and Dispose releases the derived handle
 * before handing on to the base.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Circle : Curve {
  /// <summary>
  /// Handle to the native circle itself; the Curve base is given a separately upcast pointer, so
  /// the two handles may differ in value.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native circle; it is cleared before the delete call so
  /// a second Dispose cannot free the same object twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives ownership of the upcast pointer, while this class's own ownership
  /// follows cMemoryOwn; every factory here passes true.
  /// </summary>
  internal Circle(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Circle_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
  /// managed exception being raised here.
  /// </summary>
  internal static HandleRef getCPtr(Circle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// Runs under a lock on the instance so concurrent disposal and finalization cannot both reach
  /// delete_Circle; the handle is zeroed even when not owned, and base.Dispose runs in every case.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Circle(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A zero pointer from the native cast yields null rather than a wrapper, so callers must test
  /// the result.
  /// </summary>
  public static Circle cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Circle_cast(Geometry.getCPtr(arg0));
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    // The pending check comes after wrapping, so if the native call flagged an error the
    // just-built wrapper is dropped and the stored exception is thrown instead.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_center_point_radius(Point center, double radius) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_center_point_radius(Point.getCPtr(center), radius);
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_center_point_radius_normal(Point cp, double radius, Vector normal) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_center_point_radius_normal(Point.getCPtr(cp), radius, Vector.getCPtr(normal));
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_three_points(Point p1, Point p2, Point p3) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_three_points(Point.getCPtr(p1), Point.getCPtr(p2), Point.getCPtr(p3));
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_plane_radius(Plane plane, double radius) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_plane_radius(Plane.getCPtr(plane), radius);
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_best_fit_through_points(PointList points) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_best_fit_through_points(PointList.getCPtr(points));
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Circle by_best_fit_through_planePoints(PointList planePoints, Plane plane) {
    IntPtr cPtr = LibGPINVOKE.Circle_by_best_fit_through_planePoints(PointList.getCPtr(planePoints), Plane.getCPtr(plane));
    Circle ret = (cPtr == IntPtr.Zero) ? null : new Circle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides the Curve version; the returned Surface owns its native object and is null when the
  /// native call returns a zero pointer.
  /// </summary>
  public override Surface extrude(double dist) {
    IntPtr cPtr = LibGPINVOKE.Circle_extrude(swigCPtr, dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes the native circle in place; nothing new is created or returned.
  /// </summary>
  public void reverse() {
    LibGPINVOKE.Circle_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool is_closed() {
    bool ret = LibGPINVOKE.Circle_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double radius() {
    double ret = LibGPINVOKE.Circle_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the factories, the result is wrapped without a zero-pointer check, so a Vector is
  /// constructed whatever pointer comes back.
  /// </summary>
  public Vector major_axis() {
    Vector ret = new Vector(LibGPINVOKE.Circle_major_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point start_point() {
    // The Point takes ownership of the returned native object, so disposing it does not affect
    // this circle.
    Point ret = new Point(LibGPINVOKE.Circle_start_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point end_point() {
    Point ret = new Point(LibGPINVOKE.Circle_end_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point center_point() {
    Point ret = new Point(LibGPINVOKE.Circle_center_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal() {
    Vector ret = new Vector(LibGPINVOKE.Circle_normal(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
