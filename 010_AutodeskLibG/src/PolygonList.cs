/*
 * Holds a native list of polygons behind one handle and exposes it read-only as an indexed,
 * enumerable collection. Count and each item are fetched from the native side on every access.
 * Dispose or the finalizer frees the list at most once, and only when this wrapper owns it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Polygons, one per requested panel; an item is null where the kernel built none.
/// </summary>
public class PolygonList : IDisposable, IEnumerable<Polygon> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must free the native list; it is cleared before the delete so
  /// that a second Dispose does not free the list again.
  /// </summary>
  protected bool swigCMemOwn;

  internal PolygonList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PolygonList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PolygonList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock and the zeroed handle make a repeat call do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_PolygonList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Polygon this[int index] {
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
  public IEnumerator<Polygon> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.PolygonList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The index is not range-checked on this side and goes straight to the native call; any error
  /// the native side records is thrown here after the call.
  /// </summary>
  private Polygon getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.PolygonList_getitem(swigCPtr, index);
    Polygon ret = (cPtr == IntPtr.Zero) ? null : new Polygon(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
