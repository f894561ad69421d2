/*
 * Keeps a native list of T-spline faces that can be built up here. The public constructor creates
 * and owns an empty native list, Add appends a face's handle, and the indexer and Count read back
 * across the native boundary. Dispose or the finalizer deletes the list once, and only when it is
 * owned.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items of a T-spline face list and the list built from faces.
/// </summary>
public class TSplineFaceList : IDisposable, IEnumerable<TSplineFace> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native list; it is cleared first so a repeated Dispose
  /// skips the delete.
  /// </summary>
  protected bool swigCMemOwn;

  internal TSplineFaceList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineFaceList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSplineFaceList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Runs under a lock on this object, so two threads disposing at once cannot both reach the
  /// delete.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_TSplineFaceList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public TSplineFace this[int index] {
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
  public IEnumerator<TSplineFace> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  /// <summary>
  /// Passing a null face sends a zero handle to the native side instead of failing here.
  /// </summary>
  public void Add(TSplineFace x) {
    LibGPINVOKE.TSplineFaceList_Add(swigCPtr, TSplineFace.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.TSplineFaceList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TSplineFaceList() : this(LibGPINVOKE.new_TSplineFaceList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each read wraps the native pointer anew, so the same index read twice gives two separate
  /// owning wrappers.
  /// </summary>
  private TSplineFace getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineFaceList_getitem(swigCPtr, index);
    TSplineFace ret = (cPtr == IntPtr.Zero) ? null : new TSplineFace(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
