/*
 * Gives read-only, enumerable access to a native list of index groups, held through a handle that
 * is deleted on Dispose only when this wrapper owns it. Count and the indexer each make one native
 * call, and enumeration makes both calls on every step.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class IndexGroupPtrList : IDisposable, IEnumerable<IndexGroup> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IndexGroupPtrList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IndexGroupPtrList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IndexGroupPtrList() {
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
          LibGPINVOKE.delete_IndexGroupPtrList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public IndexGroup this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The native size is unsigned. In C#'s default unchecked context, a size above int.MaxValue
      // would turn negative here.
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<IndexGroup> GetEnumerator() {
    // Count is read again before each item. Every step therefore costs a native size call, and the
    // loop follows the list's current length.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.IndexGroupPtrList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private IndexGroup getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.IndexGroupPtrList_getitem(swigCPtr, index);
    // When native code returns a zero pointer, the caller gets null instead of a wrapper around
    // nothing.
    IndexGroup ret = (cPtr == IntPtr.Zero) ? null : new IndexGroup(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
