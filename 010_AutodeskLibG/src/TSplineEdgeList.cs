/*
 * Keeps a native list of T-spline edges. The public constructor creates and owns an empty list,
 * Add appends by handle, and Count and the indexer read back through the native side. Enumeration
 * calls the native size on every step, so items added mid-loop are reached.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items of a T-spline edge list and the list built from edges.
/// </summary>
public class TSplineEdgeList : IDisposable, IEnumerable<TSplineEdge> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True for lists made by the public constructor; it is cleared before the native delete so the
  /// list is freed at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal TSplineEdgeList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineEdgeList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSplineEdgeList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_TSplineEdgeList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TSplineEdge this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<TSplineEdge> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  /// <summary>
  /// Only the edge's handle is passed, so the caller's TSplineEdge wrapper keeps its own ownership;
  /// a null x goes through as a zero handle.
  /// </summary>
  public void Add(TSplineEdge x) {
    LibGPINVOKE.TSplineEdgeList_Add(swigCPtr, TSplineEdge.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.TSplineEdgeList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native list is made and stored with ownership before the pending-error check, so an error
  /// here is thrown after the handle is already set.
  /// </summary>
  public TSplineEdgeList() : this(LibGPINVOKE.new_TSplineEdgeList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private TSplineEdge getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineEdgeList_getitem(swigCPtr, index);
    TSplineEdge ret = (cPtr == IntPtr.Zero) ? null : new TSplineEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
