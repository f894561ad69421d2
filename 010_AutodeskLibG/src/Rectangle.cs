/*
 * Wraps a native rectangle as a Polygon subclass and follows the same handle, ownership and
 * dispose pattern as the other wrappers. Factory overloads pass their arguments to numbered native
 * entry points and return null on a zero pointer. width and height read values back from the
 * native object. Each call checks for a pending native exception and rethrows it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Rectangle : Polygon {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Polygon base always gets the upcast pointer with ownership true; only this class's own
  /// deletion depends on cMemoryOwn.
  /// </summary>
  internal Rectangle(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Rectangle_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Rectangle obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Locked and safe to repeat: the ownership flag is cleared before the delete, the handle is
  /// zeroed, and the base is then disposed.
  /// </summary>
  protected override void Dispose(bool disposing) 
  {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Rectangle(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when the native cast yields a zero pointer; otherwise it returns a new wrapper
  /// that the caller owns.
  /// </summary>
  public static Rectangle cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_cast(Geometry.getCPtr(arg0));
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overloads differ only in placement: none, a CoordinateSystem or a Plane. The w and h arguments
  /// pass through unchanged in every overload.
  /// </summary>
  public static Rectangle by_width_length(double w, double h) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_by_width_length__SWIG_0(w, h);
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Rectangle by_width_length(CoordinateSystem cs, double w, double h) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_by_width_length__SWIG_1(CoordinateSystem.getCPtr(cs), w, h);
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Rectangle by_width_length(Plane plane, double w, double h) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_by_width_length__SWIG_2(Plane.getCPtr(plane), w, h);
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// One overload takes a PointList and the other four separate points. Each goes to its own native
  /// entry point.
  /// </summary>
  public static Rectangle by_corner_points(PointList points) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_by_corner_points__SWIG_0(PointList.getCPtr(points));
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Rectangle by_corner_points(Point p1, Point p2, Point p3, Point p4) {
    IntPtr cPtr = LibGPINVOKE.Rectangle_by_corner_points__SWIG_1(Point.getCPtr(p1), Point.getCPtr(p2), Point.getCPtr(p3), Point.getCPtr(p4));
    Rectangle ret = (cPtr == IntPtr.Zero) ? null : new Rectangle(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the stored value from the native object; it is not recomputed from the managed
  /// arguments.
  /// </summary>
  public double width() {
    double ret = LibGPINVOKE.Rectangle_width(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double height() {
    double ret = LibGPINVOKE.Rectangle_height(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
