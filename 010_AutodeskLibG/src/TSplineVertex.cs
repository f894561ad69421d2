/*
 * Wraps a native T-spline vertex handle for managed code, layering its own handle over the Vertex
 * base wrapper. Construction hands the base a pointer converted by
 * TSplineVertex_SWIGSmartPtrUpcast and keeps the original for the calls declared here, so one
 * object holds two native handles, which Dispose releases derived first. Every query forwards
 * swigCPtr to LibGPINVOKE, then rethrows any exception the native call left pending before
 * returning.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class TSplineVertex : Vertex {
  /// <summary>
  /// Handle used for the TSplineVertex_ calls; it is reset to zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native vertex; it is kept apart from the base
  /// class's own ownership flag.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal
  new
  static HandleRef getCPtr(TSplineVertex obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer rather than the
    // wrapper raising a managed exception.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected
  override
  void Dispose(bool disposing) {
    // Locking on the instance keeps a finalizer and an explicit Dispose from deleting the same
    // native object twice; the flag is cleared before delete_TSplineVertex so a repeated call
    // skips the delete.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineVertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when this handle was already zero, so the base still releases the upcast handle
      // it owns.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The base always receives ownership (true) of the upcast pointer, whatever cMemoryOwn says;
  /// cMemoryOwn governs only the derived handle.
  /// </summary>
  internal TSplineVertex(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineVertex_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static TSplineVertex cast(Vertex ptr) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertex_cast__SWIG_1(Vertex.getCPtr(ptr));
    // A zero pointer from the native cast yields null, so callers test the result instead of
    // catching; a non-zero result is owned by the new wrapper.
    TSplineVertex ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertex cast(DSObject arg0) {
    IntPtr cPtr = LibGPINVOKE.TSplineVertex_cast__SWIG_2(DSObject.getCPtr(arg0));
    TSplineVertex ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point point_geometry() {
    Point ret = new Point(LibGPINVOKE.TSplineVertex_point_geometry(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EdgeList adjacent_edges() {
    EdgeList ret = new EdgeList(LibGPINVOKE.TSplineVertex_adjacent_edges(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override FaceList adjacent_faces() {
    FaceList ret = new FaceList(LibGPINVOKE.TSplineVertex_adjacent_faces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public TSplineUVNFrame uv_n_frame() {
    IntPtr cPtr = LibGPINVOKE.TSplineVertex_uv_n_frame(swigCPtr);
    TSplineUVNFrame ret = (cPtr == IntPtr.Zero) ? null : new TSplineUVNFrame(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public int index() {
    // The native result is narrowed to int with an explicit cast.
    int ret = (int)LibGPINVOKE.TSplineVertex_index(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public bool is_star_point() {
    bool ret = LibGPINVOKE.TSplineVertex_is_star_point(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public bool is_t_point() {
    bool ret = LibGPINVOKE.TSplineVertex_is_t_point(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public bool is_manifold() {
    bool ret = LibGPINVOKE.TSplineVertex_is_manifold(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public int valence() {
    int ret = (int)LibGPINVOKE.TSplineVertex_valence(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public int functional_valence() {
    int ret = (int)LibGPINVOKE.TSplineVertex_functional_valence(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
