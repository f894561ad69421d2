/*
 * Wraps a native polygon as a PolyCurve subclass, exposing factories and queries such as corners,
 * center, normal and point containment through LibGPINVOKE. Each instance keeps its own handle
 * while the base receives an upcast pointer. Dispose frees the derived handle before delegating to
 * the base. Any native error recorded during a call is rethrown afterwards via
 * SWIGPendingException.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {
public class Polygon : PolyCurve {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn only decides whether this class deletes
  /// its own handle.
  /// </summary>
  internal Polygon(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Polygon_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Polygon obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The derived handle is released first, then base.Dispose runs under the same lock, and a
  /// repeated call finds a zero handle and skips deletion.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Polygon(swigCPtr);
        }
        swigCPtr = new HandleRef(null, System.IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when the native cast yields a zero pointer.
  /// </summary>
  public static Polygon cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Polygon_cast(Geometry.getCPtr(arg0));
    Polygon ret = (cPtr == System.IntPtr.Zero) ? null : new Polygon(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Polygon by_points(PointList verts) {
    IntPtr cPtr = LibGPINVOKE.Polygon_by_points(PointList.getCPtr(verts));
    Polygon ret = (cPtr == System.IntPtr.Zero) ? null : new Polygon(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// numSides goes to the native side unchanged; a zero pointer result becomes null.
  /// </summary>
  public static Polygon regular_polygon(Circle circle, int numSides) {
    IntPtr cPtr = LibGPINVOKE.Polygon_regular_polygon(Circle.getCPtr(circle), numSides);
    Polygon ret = (cPtr == System.IntPtr.Zero) ? null : new Polygon(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double plane_deviation() {
    double ret = LibGPINVOKE.Polygon_plane_deviation(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point center() {
    // Unlike the factories, no zero-pointer check is made here; the returned Point is always
    // created with ownership set.
    Point ret = new Point(LibGPINVOKE.Polygon_center(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointPtrList corners() {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Polygon_corners(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointPtrList self_intersections() {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Polygon_self_intersections(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool containment_test(Point point) {
    // The pending-exception check runs before the result is returned, so a native error surfaces
    // as an exception rather than as false.
    bool ret = LibGPINVOKE.Polygon_containment_test(swigCPtr, Point.getCPtr(point));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal() {
    Vector ret = new Vector(LibGPINVOKE.Polygon_normal(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
