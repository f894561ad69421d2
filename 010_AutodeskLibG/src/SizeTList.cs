/*
 * Keeps a growable native list of unsigned integers behind one handle. The public constructor
 * makes and owns an empty list, Add appends through the native side, and Count and the indexer
 * read the list back. Every call crosses to the native side and is followed by a check that
 * rethrows any error it recorded. Dispose or the finalizer deletes the list at most once, and only
 * when this wrapper owns it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class SizeTList : IDisposable, IEnumerable<uint> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set to true by the public constructor, so lists made here are freed on Dispose; a list handed
  /// in with false is left to its owner.
  /// </summary>
  protected bool swigCMemOwn;

  internal SizeTList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SizeTList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SizeTList() {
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
          LibGPINVOKE.delete_SizeTList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public uint this[int index] {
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
  public IEnumerator<uint> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(uint x) {
    LibGPINVOKE.SizeTList_Add(swigCPtr, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.SizeTList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The pending-error check runs only after the chained constructor has already stored the handle
  /// and ownership.
  /// </summary>
  public SizeTList() : this(LibGPINVOKE.new_SizeTList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint getitem(int index) {
    uint ret = LibGPINVOKE.SizeTList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
