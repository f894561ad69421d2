/*
 * Wraps a native list of T-spline surfaces as a disposable, enumerable .NET collection. Count and
 * the indexer each call into LibGPINVOKE, and every native call is followed by a check of
 * SWIGPendingException, so a native error is thrown as a .NET exception. The native list is
 * deleted only by a wrapper that owns it, either on Dispose or on finalization.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class TSplineSurfaceList : IDisposable, IEnumerable<TSplineSurface> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when disposing this wrapper must delete the native list. It is cleared before the delete,
  /// so a second Dispose cannot delete the list again.
  /// </summary>
  protected bool swigCMemOwn;

  internal TSplineSurfaceList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineSurfaceList obj) {
    // A null list maps to a zero handle rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSplineSurfaceList() {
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
          LibGPINVOKE.delete_TSplineSurfaceList(swigCPtr);
        }
        // Zeroing the handle makes any later Dispose, including the finalizer's, do nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TSplineSurface this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The native size is unsigned, so a value above int.MaxValue would wrap to a negative count.
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<TSplineSurface> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(TSplineSurface x) {
    LibGPINVOKE.TSplineSurfaceList_Add(swigCPtr, TSplineSurface.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.TSplineSurfaceList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TSplineSurfaceList() : this(LibGPINVOKE.new_TSplineSurfaceList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private TSplineSurface getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineSurfaceList_getitem(swigCPtr, index);
    TSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new TSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
