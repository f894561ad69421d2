/*
 * Wraps a native list of curves behind a managed handle, with indexed reads, a count, enumeration
 * and appends. Each operation passes swigCPtr to a LibGPINVOKE call and then checks
 * SWIGPendingException, so an error recorded during the native call is thrown here as a managed
 * exception. The native list is deleted by Dispose or the finalizer, and only when swigCMemOwn is
 * set.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class CurveList : IDisposable, IEnumerable<Curve> {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native list; the internal constructor lets a caller
  /// pass false for a list owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  internal CurveList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CurveList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CurveList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // The flag is cleared before the delete and the handle zeroed after it, so a second Dispose,
      // or the finalizer after an explicit Dispose, does nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_CurveList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Curve this[int index] {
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
  public IEnumerator<Curve> GetEnumerator() {
    // Count is read again before every step, so a list of 3 costs four size calls and three
    // getitem calls, and curves added during the loop are visited too.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(Curve x) {
    // A null curve is passed on as a zero handle.
    LibGPINVOKE.CurveList_Add(swigCPtr, Curve.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.CurveList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CurveList() : this(LibGPINVOKE.new_CurveList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public CurveList(int capacity) : this(LibGPINVOKE.new_CurveList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Curve getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.CurveList_getitem(swigCPtr, index);
    // A zero pointer becomes null; two reads of one index give two separate Curve objects, each
    // needing its own Dispose.
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
