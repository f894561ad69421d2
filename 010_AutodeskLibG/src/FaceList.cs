/*
 * Read-only view of a native list of faces: a count, indexed access and enumeration, with no Add
 * and no public constructor, so instances come from calls such as Edge.adjacent_faces. Each read
 * wraps the returned pointer in a new owning Face, or gives null for a zero pointer, and each
 * native call is checked for a pending error.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items of a face list.
/// </summary>
public class FaceList : IDisposable, IEnumerable<Face> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal FaceList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FaceList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FaceList() {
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
          LibGPINVOKE.delete_FaceList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Face this[int index] {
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
  public IEnumerator<Face> GetEnumerator() {
    // Re-reads Count before every step, so a list of 2 faces costs three size calls; disposing the
    // list leaves the Face wrappers it yielded untouched.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.FaceList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Face getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.FaceList_getitem(swigCPtr, index);
    // Two reads of one index give two separate Face objects.
    Face ret = (cPtr == IntPtr.Zero) ? null : new Face(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
