/*
 * Wraps a native reflection and reads back whether it is radial, its segment count and angle, its
 * plane and its axis. Each read is one native call followed by a rethrow of any pending native
 * error. by_axial is the factory in this class and builds a reflection from a plane. Plane and
 * Vector results are new wrappers that own their handles, or null for a zero pointer.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A symmetry of a T-spline surface: radial about an axis in a number of segments, or axial across a plane.
/// </summary>
public class TSplineReflection : DSObject {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The DSObject base always owns the upcast pointer; cMemoryOwn governs this class's handle only.
  /// </summary>
  internal TSplineReflection(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineReflection_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineReflection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees this class's handle if it is owned, zeroes it, then always calls base.Dispose inside the
  /// same lock.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineReflection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The plane is passed by handle, and a null plane reaches the native side as a zero handle; a
  /// zero pointer back gives null.
  /// </summary>
  public static TSplineReflection by_axial(Plane plane) {
    IntPtr cPtr = LibGPINVOKE.TSplineReflection_by_axial(Plane.getCPtr(plane));
    TSplineReflection ret = (cPtr == IntPtr.Zero) ? null : new TSplineReflection(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_radial() {
    bool ret = LibGPINVOKE.TSplineReflection_is_radial(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int segments_count() {
    int ret = LibGPINVOKE.TSplineReflection_segments_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double segment_angle() {
    double ret = LibGPINVOKE.TSplineReflection_segment_angle(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Plane plane() {
    IntPtr cPtr = LibGPINVOKE.TSplineReflection_plane(swigCPtr);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector axis() {
    IntPtr cPtr = LibGPINVOKE.TSplineReflection_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
