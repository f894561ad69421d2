/*
 * Gives read-only, enumerable access to a native list of loops. It has no public constructor, so
 * only code in this assembly with a native pointer creates one. Each read of Count or the indexer
 * is a separate native call.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The loops of a face.
/// </summary>
public class LoopList : IDisposable, IEnumerable<Loop> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal LoopList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LoopList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LoopList() {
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
          LibGPINVOKE.delete_LoopList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Loop this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The unsigned native size is cast to int. In the default unchecked context, a size above
      // int.MaxValue would turn negative.
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<Loop> GetEnumerator() {
    // Count is read again before each item, so each step makes a native size call as well as a
    // getitem call.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.LoopList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Loop getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.LoopList_getitem(swigCPtr, index);
    // When native code returns a zero pointer, the caller gets null instead of an empty Loop.
    Loop ret = (cPtr == IntPtr.Zero) ? null : new Loop(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
