/*
 * Wraps a native list of meshes that callers can create empty, fill with Add, and read by index or
 * by enumeration. The public constructor owns the new native list and deletes it on Dispose. The
 * internal constructor adopts a pointer with whatever ownership its caller passes.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class MeshList : IDisposable, IEnumerable<Mesh> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal MeshList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MeshList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshList() {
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
          LibGPINVOKE.delete_MeshList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Mesh this[int index] {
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
  public IEnumerator<Mesh> GetEnumerator() {
    // Count is read again before each item, so every step makes two native calls, and the loop
    // follows the list's current length.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(Mesh x) {
    // Sends the mesh's handle, or a zero handle for a null mesh. Any error recorded by native code
    // is thrown after the call returns.
    LibGPINVOKE.MeshList_Add(swigCPtr, Mesh.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.MeshList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MeshList() : this(LibGPINVOKE.new_MeshList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Mesh getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.MeshList_getitem(swigCPtr, index);
    // When native code returns a zero pointer, the caller gets null rather than a Mesh.
    Mesh ret = (cPtr == IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
