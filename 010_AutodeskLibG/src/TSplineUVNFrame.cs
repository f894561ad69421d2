/*
 * Wraps a native frame on a T-spline surface and hands out its position, its two surface direction
 * vectors and its normal as new Point and Vector wrappers. Disposal releases this class's handle
 * first and then the DSObject base's upcast handle.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A position on a T-spline surface with its two surface directions and the normal.
/// </summary>
public class TSplineUVNFrame : DSObject {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer. cMemoryOwn decides only whether this level deletes
  /// the original pointer.
  /// </summary>
  internal TSplineUVNFrame(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineUVNFrame_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineUVNFrame obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineUVNFrame(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Point position() {
    // Each call creates a new Point wrapper that owns its handle, so two calls return two distinct
    // objects. A zero pointer gives null.
    IntPtr cPtr = LibGPINVOKE.TSplineUVNFrame_position(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector u() {
    // u, v and normal follow the same rule: each returns a new owning Vector, or null.
    IntPtr cPtr = LibGPINVOKE.TSplineUVNFrame_u(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector v() {
    IntPtr cPtr = LibGPINVOKE.TSplineUVNFrame_v(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector normal() {
    IntPtr cPtr = LibGPINVOKE.TSplineUVNFrame_normal(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
