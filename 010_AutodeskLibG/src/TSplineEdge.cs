/*
 * Wraps a native T-spline edge and reads its index, its border and manifold flags and its frame
 * through single native calls, rethrowing any pending native error after each. It keeps its own
 * handle alongside the upcast one held by Edge. Disposal frees its own handle first and then
 * passes on to the base.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps an edge of a T-spline surface.
/// </summary>
public class TSplineEdge : Edge {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always given ownership of the upcast pointer; cMemoryOwn governs only this class's
  /// handle.
  /// </summary>
  internal TSplineEdge(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineEdge_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineEdge obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineEdge(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A zero pointer from the native cast gives null; a null arg0 is sent as a zero handle rather
  /// than rejected here.
  /// </summary>
  public static TSplineEdge cast(Edge arg0) {
    IntPtr cPtr = LibGPINVOKE.TSplineEdge_cast(Edge.getCPtr(arg0));
    TSplineEdge ret = (cPtr == IntPtr.Zero) ? null : new TSplineEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each call makes a new frame wrapper that owns its handle, or returns null for a zero pointer.
  /// </summary>
  public TSplineUVNFrame uv_n_frame() {
    IntPtr cPtr = LibGPINVOKE.TSplineEdge_uv_n_frame(swigCPtr);
    TSplineUVNFrame ret = (cPtr == IntPtr.Zero) ? null : new TSplineUVNFrame(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int index() {
    int ret = LibGPINVOKE.TSplineEdge_index(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_border() {
    bool ret = LibGPINVOKE.TSplineEdge_is_border(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_manifold() {
    bool ret = LibGPINVOKE.TSplineEdge_is_manifold(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
