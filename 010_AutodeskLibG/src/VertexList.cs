/*
 * Gives read-only, enumerable access to a native list of vertices. It has no public constructor or
 * Add, so it is built only from an internal native pointer. Items are read on demand through the
 * native getitem and size calls.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class VertexList : IDisposable, IEnumerable<Vertex> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native list. It is protected, so derived classes can read
  /// or change it.
  /// </summary>
  protected bool swigCMemOwn;

  internal VertexList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VertexList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VertexList() {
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
          LibGPINVOKE.delete_VertexList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Vertex this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The unsigned native size is cast to int without a check, so a size over int.MaxValue would
      // come out negative.
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<Vertex> GetEnumerator() {
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  private uint size() {
    uint ret = LibGPINVOKE.VertexList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private Vertex getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.VertexList_getitem(swigCPtr, index);
    // Each read creates a new owning Vertex, or null for a zero pointer, so reading the same index
    // twice gives two separate wrappers.
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
