/*
 * Wraps a native list of coedges that can be read by index or enumerated. Count and the indexer
 * each call into the native side. The native list is deleted on Dispose or finalization, but only
 * when this wrapper owns it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The coedges of an edge or of a loop.
/// </summary>
public class CoEdgeList : IDisposable, IEnumerable<CoEdge> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CoEdgeList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CoEdgeList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Frees the native list if Dispose was never called.
  /// </summary>
  ~CoEdgeList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Ownership is cleared before deletion and the handle zeroed after, so later Dispose calls
      // do nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_CoEdgeList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public CoEdge this[int index] {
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
  public IEnumerator<CoEdge> GetEnumerator() {
    // Count is read again on each pass, so the loop follows the list's current size.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.CoEdgeList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private CoEdge getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.CoEdgeList_getitem(swigCPtr, index);
    // A zero pointer from the native side yields null instead of a wrapper.
    CoEdge ret = (cPtr == IntPtr.Zero) ? null : new CoEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
