/*
 * Wraps a native helix curve behind a HandleRef, using the same ownership and pending-exception
 * pattern as the other wrappers. The static cast and by_axis calls turn a native pointer into an
 * owning Helix wrapper, or into null when the native side returns a zero pointer. Instance queries
 * read the axis, angle, radius and pitch. The extend overrides return new Curve wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class Helix : Curve {
  /// <summary>
  /// Handle to the helix at this level. The upcast pointer goes to the Curve base constructor
  /// separately.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag for this level. It is cleared before delete_Helix, so a repeated Dispose cannot
  /// delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Helix(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Helix_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Helix obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock stops two concurrent disposals from both seeing a nonzero handle. base.Dispose still
  /// runs on every call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Helix(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A zero pointer from Helix_cast becomes null rather than a wrapper. A non-zero result is
  /// wrapped with ownership true, so the returned Helix calls delete_Helix on Dispose.
  /// </summary>
  public static Helix cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Helix_cast(Geometry.getCPtr(arg0));
    Helix ret = (cPtr == IntPtr.Zero) ? null : new Helix(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The five arguments go to the native call unchanged. A zero result becomes null, and any
  /// pending native exception is thrown after the wrapper is built.
  /// </summary>
  public static Helix by_axis(Point axisPoint, Vector axisDirection, Point start, double pitch, double number_of_turns) {
    IntPtr cPtr = LibGPINVOKE.Helix_by_axis(Point.getCPtr(axisPoint), Vector.getCPtr(axisDirection), Point.getCPtr(start), pitch, number_of_turns);
    Helix ret = (cPtr == IntPtr.Zero) ? null : new Helix(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void reverse() {
    LibGPINVOKE.Helix_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool is_closed() {
    bool ret = LibGPINVOKE.Helix_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point axis_point() {
    // Wrapped with ownership true and with no zero-pointer check, so a Point wrapper comes back
    // whenever no exception is pending.
    Point ret = new Point(LibGPINVOKE.Helix_axis_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector axis_direction() {
    Vector ret = new Vector(LibGPINVOKE.Helix_axis_direction(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double angle() {
    double ret = LibGPINVOKE.Helix_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double radius() {
    double ret = LibGPINVOKE.Helix_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double pitch() {
    double ret = LibGPINVOKE.Helix_pitch(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal() {
    Vector ret = new Vector(LibGPINVOKE.Helix_normal(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_planar() {
    bool ret = LibGPINVOKE.Helix_is_planar(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result is wrapped as a Curve, not a Helix, with ownership true, and a zero pointer yields
  /// null. extend_start and extend_end follow the same rule.
  /// </summary>
  public override Curve extend(double length, Point pick_point) {
    IntPtr cPtr = LibGPINVOKE.Helix_extend(swigCPtr, length, Point.getCPtr(pick_point));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve extend_start(double length) {
    IntPtr cPtr = LibGPINVOKE.Helix_extend_start(swigCPtr, length);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve extend_end(double length) {
    IntPtr cPtr = LibGPINVOKE.Helix_extend_end(swigCPtr, length);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
