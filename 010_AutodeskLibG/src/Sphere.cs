/*
 * Wraps a native sphere as a managed Solid. Static factories build one from a center and radius,
 * from four points, from a best-fit point list, or by converting an existing Geometry. Instance
 * methods query or transform the native sphere through its handle. After each native call the code
 * checks for an exception the native side left pending and rethrows it, so a result is returned
 * only when no error was queued.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class Sphere : Solid {
  /// <summary>
  /// Handle to the native sphere itself, kept apart from the upcast handle the base class holds; it
  /// is set to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native sphere. It is cleared before the delete, so a
  /// second Dispose does not delete again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets the upcast pointer with ownership true, while the sphere's own ownership
  /// follows cMemoryOwn.
  /// </summary>
  internal Sphere(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Sphere_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Sphere obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking makes concurrent Dispose calls release the native sphere once. Base disposal runs
    // even when this handle was already zero.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Sphere(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public static Sphere cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Sphere_cast(Geometry.getCPtr(arg0));
    // A zero pointer from the native cast gives null; a non-null result owns its native object.
    Sphere ret = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Sphere by_center_point_radius(Point center, double radius) {
    IntPtr cPtr = LibGPINVOKE.Sphere_by_center_point_radius(Point.getCPtr(center), radius);
    Sphere ret = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Sphere by_four_points(PointList points) {
    IntPtr cPtr = LibGPINVOKE.Sphere_by_four_points(PointList.getCPtr(points));
    Sphere ret = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Sphere by_best_fit(PointList points) {
    IntPtr cPtr = LibGPINVOKE.Sphere_by_best_fit(PointList.getCPtr(points));
    Sphere ret = (cPtr == IntPtr.Zero) ? null : new Sphere(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point centroid() {
    // The Point takes ownership of the returned native point, with no check for a zero pointer.
    Point ret = new Point(LibGPINVOKE.Sphere_centroid(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point center_point() {
    Point ret = new Point(LibGPINVOKE.Sphere_center_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double radius() {
    double ret = LibGPINVOKE.Sphere_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void transform(SWIGTYPE_p_ASM__transf cs) {
    LibGPINVOKE.Sphere_transform(swigCPtr, SWIGTYPE_p_ASM__transf.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
