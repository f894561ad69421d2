/*
 * Builds native elliptical arcs from a plane, two radii, a start angle and a sweep angle, casts
 * geometry to an arc, and reads back its centre, angles, axes and base plane. Object results come
 * back as new owning wrappers, or null for a zero pointer, while the two angles come back as plain
 * doubles. Every native call is followed by a check that throws any pending native error. The
 * class keeps its own arc handle beside the upcast handle held by Curve, and disposal frees them
 * in that order.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native elliptical arc: part of an ellipse from a start angle through a sweep angle, in degrees.
/// </summary>
public class EllipseArc : Curve {
  private HandleRef swigCPtr;
  /// <summary>
  /// Whether Dispose deletes swigCPtr; the Curve base always owns the upcast handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal EllipseArc(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.EllipseArc_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EllipseArc obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_EllipseArc(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public static EllipseArc by_plane_radii_angles(Plane plane, double x_radius, double y_radius, double start_angle, double sweep_angle) {
    // Radii and angles reach the native call unchanged, with no managed range check; a start of 0
    // and a sweep of 90 would cover a quarter turn of the ellipse.
    IntPtr cPtr = LibGPINVOKE.EllipseArc_by_plane_radii_angles(Plane.getCPtr(plane), x_radius, y_radius, start_angle, sweep_angle);
    EllipseArc ret = (cPtr == IntPtr.Zero) ? null : new EllipseArc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hides the inherited cast and returns null when the native cast gives no pointer.
  /// </summary>
  public new static EllipseArc cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.EllipseArc_cast(Geometry.getCPtr(arg0));
    EllipseArc ret = (cPtr == IntPtr.Zero) ? null : new EllipseArc(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point center_point() {
    IntPtr cPtr = LibGPINVOKE.EllipseArc_center_point(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Read back from the native arc in the same units the factory took.
  /// </summary>
  public double start_angle() {
    double ret = LibGPINVOKE.EllipseArc_start_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double sweep_angle() {
    double ret = LibGPINVOKE.EllipseArc_sweep_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector major_axis() {
    IntPtr cPtr = LibGPINVOKE.EllipseArc_major_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector minor_axis() {
    IntPtr cPtr = LibGPINVOKE.EllipseArc_minor_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A new owning Plane on each call, a separate object from any Plane passed to the factory.
  /// </summary>
  public Plane base_plane() {
    IntPtr cPtr = LibGPINVOKE.EllipseArc_base_plane(swigCPtr);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
