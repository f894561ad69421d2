/*
 * Builds native ellipses from a coordinate system or a plane with two radii, casts geometry to an
 * ellipse, and reads its centre and two axes. Each result is wrapped in a new owning wrapper, or
 * is null when the native call returns a zero pointer, and then any pending native error is
 * thrown. The class keeps its own ellipse handle and passes the upcast handle to Curve, so
 * disposal frees the ellipse handle and then runs the base chain.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native closed ellipse.
/// </summary>
public class Ellipse : Curve {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of swigCPtr only; whatever cMemoryOwn says, the Curve base is told it owns the
  /// upcast handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Ellipse(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Ellipse_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Ellipse obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Ellipse(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the same lock; repeated calls find this handle zero and go straight to the
      // base.
      base.Dispose(disposing);
    }
  }

  public static Ellipse by_coordinate_system_radii(CoordinateSystem cs, double x_radius, double y_radius) {
    // Both radii go to the native side as given, with no managed check that either is positive or
    // that one exceeds the other.
    IntPtr cPtr = LibGPINVOKE.Ellipse_by_coordinate_system_radii(CoordinateSystem.getCPtr(cs), x_radius, y_radius);
    Ellipse ret = (cPtr == IntPtr.Zero) ? null : new Ellipse(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Ellipse by_plane_radii(Plane plane, double x_radius, double y_radius) {
    IntPtr cPtr = LibGPINVOKE.Ellipse_by_plane_radii(Plane.getCPtr(plane), x_radius, y_radius);
    Ellipse ret = (cPtr == IntPtr.Zero) ? null : new Ellipse(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hides the inherited cast, so the static type named in the call decides which one runs; this
  /// one returns null when the native cast gives no pointer.
  /// </summary>
  public new static Ellipse cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Ellipse_cast(Geometry.getCPtr(arg0));
    Ellipse ret = (cPtr == IntPtr.Zero) ? null : new Ellipse(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point center_point() {
    IntPtr cPtr = LibGPINVOKE.Ellipse_center_point(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call makes a new Vector, so reading both axes twice creates four wrappers to dispose.
  /// </summary>
  public Vector major_axis() {
    IntPtr cPtr = LibGPINVOKE.Ellipse_major_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector minor_axis() {
    IntPtr cPtr = LibGPINVOKE.Ellipse_minor_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
