/*
 * Keeps a native list of reflections that callers can build. The public constructor makes and owns
 * an empty native list, Add appends each reflection by handle, and Count and the indexer read it
 * back. Each call crosses to the native side and then rethrows any error it recorded. Dispose or
 * the finalizer deletes the list once, and only when it is owned.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items of a T-spline reflection list and the list built from reflections.
/// </summary>
public class TSplineReflectionList : IDisposable, IEnumerable<TSplineReflection> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True for lists made by the public constructor; the finalizer then frees the native list if
  /// Dispose was never called.
  /// </summary>
  protected bool swigCMemOwn;

  internal TSplineReflectionList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineReflectionList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSplineReflectionList() {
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
          LibGPINVOKE.delete_TSplineReflectionList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TSplineReflection this[int index] {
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
  public IEnumerator<TSplineReflection> GetEnumerator() {
    // Count is re-read from the native side at every step, so a reflection added during the loop
    // is also yielded.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(TSplineReflection x) {
    LibGPINVOKE.TSplineReflectionList_Add(swigCPtr, TSplineReflection.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.TSplineReflectionList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TSplineReflectionList() : this(LibGPINVOKE.new_TSplineReflectionList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every call builds a fresh TSplineReflection that owns its handle, separately from the list's
  /// own handle.
  /// </summary>
  private TSplineReflection getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineReflectionList_getitem(swigCPtr, index);
    TSplineReflection ret = (cPtr == IntPtr.Zero) ? null : new TSplineReflection(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
