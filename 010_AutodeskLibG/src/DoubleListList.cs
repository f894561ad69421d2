/*
 * Wraps a native list of double lists for reading only: it offers a count, indexed access and
 * enumeration but no way to add and no public constructor, so instances come from the internal
 * constructor. Each item read yields a new owning DoubleList over the returned pointer, or null
 * when the pointer is zero.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class DoubleListList : IDisposable, IEnumerable<DoubleList> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides only whether Dispose deletes the outer native list; the inner DoubleList wrappers
  /// carry their own ownership flags.
  /// </summary>
  protected bool swigCMemOwn;

  internal DoubleListList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DoubleListList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoubleListList() {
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
          LibGPINVOKE.delete_DoubleListList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public DoubleList this[int index] {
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
  public IEnumerator<DoubleList> GetEnumerator() {
    // Each step re-reads Count and builds a new DoubleList, so a caller keeping items must dispose
    // each one; the outer Dispose does not touch those wrappers.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.DoubleListList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private DoubleList getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.DoubleListList_getitem(swigCPtr, index);
    DoubleList ret = (cPtr == IntPtr.Zero) ? null : new DoubleList(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
