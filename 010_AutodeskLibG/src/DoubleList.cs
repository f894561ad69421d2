/*
 * Wraps a native list of doubles with indexed reads, a count, enumeration and appends, and can be
 * filled from any sequence of doubles. Values cross the boundary as plain doubles, so unlike the
 * object lists no per-item wrapper has to be disposed. Each native call is followed by a check
 * that throws any pending native error, and the native list is deleted on Dispose or finalization
 * only when this wrapper owns it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class DoubleList : IDisposable, IEnumerable<double> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DoubleList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DoubleList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleList() {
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
          LibGPINVOKE.delete_DoubleList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The native list is created by this() before c is checked, so a null argument throws with that
  /// list left to the finalizer; otherwise values are appended in order, one native call each, so
  /// three values cost three Add calls.
  /// </summary>
  public DoubleList(IEnumerable<double> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (double i in c) {
      Add(i);
    }
  }

  public double this[int index] {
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
  /// Reads each item through the indexer, as a value copied out of the native list.
  /// </summary>
  public IEnumerator<double> GetEnumerator() {
    // Count is a native call made again before each step, so a list of 4 costs five size calls and
    // four getitem calls.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(double x) {
    LibGPINVOKE.DoubleList_Add(swigCPtr, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.DoubleList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList() : this(LibGPINVOKE.new_DoubleList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The capacity goes to the native constructor as given; no managed check rejects a negative
  /// value.
  /// </summary>
  public DoubleList(int capacity) : this(LibGPINVOKE.new_DoubleList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private double getitem(int index) {
    double ret = LibGPINVOKE.DoubleList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
