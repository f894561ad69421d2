/*
 * Wraps a native T-spline face and reads its index, valence, side count and frame. Each read is
 * one native call followed by a check that rethrows any pending native error. It stores its own
 * handle next to the upcast handle kept by Face, and Dispose frees its own handle before calling
 * the base under the same lock.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a face of a T-spline surface.
/// </summary>
public class TSplineFace : Face {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn decides only whether this class deletes its pointer; the Face base is always told
  /// it owns the upcast pointer.
  /// </summary>
  internal TSplineFace(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineFace_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineFace obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// base.Dispose runs even when this handle is already zero, so the base still gets its own turn
  /// on a repeat call.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineFace(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when the native cast returns a zero pointer; otherwise it returns a new owning
  /// wrapper.
  /// </summary>
  public static TSplineFace cast(Face arg0) {
    IntPtr cPtr = LibGPINVOKE.TSplineFace_cast(Face.getCPtr(arg0));
    TSplineFace ret = (cPtr == IntPtr.Zero) ? null : new TSplineFace(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TSplineUVNFrame uv_n_frame() {
    IntPtr cPtr = LibGPINVOKE.TSplineFace_uv_n_frame(swigCPtr);
    TSplineUVNFrame ret = (cPtr == IntPtr.Zero) ? null : new TSplineUVNFrame(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int index() {
    int ret = LibGPINVOKE.TSplineFace_index(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int valence() {
    int ret = LibGPINVOKE.TSplineFace_valence(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int sides() {
    int ret = LibGPINVOKE.TSplineFace_sides(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
