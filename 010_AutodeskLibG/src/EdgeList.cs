/*
 * Wraps a native list of edges with indexed reads, a count, enumeration and appends. Face.edges
 * returns one, and one can also be built empty with a capacity and filled with Add. Each read
 * makes a new owning Edge over the returned pointer, or null for a zero pointer, and every native
 * call is followed by a check that throws any pending native error.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The items of an edge list and the list built from edges.
/// </summary>
public class EdgeList : IDisposable, IEnumerable<Edge> {
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose only forgets the handle and leaves the native list alone.
  /// </summary>
  protected bool swigCMemOwn;

  internal EdgeList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(EdgeList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~EdgeList() {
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
          LibGPINVOKE.delete_EdgeList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Edge this[int index] {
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
  public IEnumerator<Edge> GetEnumerator() {
    // A list of 2 edges costs three Count calls, each a native size call, and two getitem calls;
    // edges appended mid-loop are reached too.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(Edge x) {
    // Only the edge's handle is passed, so the Edge wrapper's own ownership flag is unchanged by
    // the call.
    LibGPINVOKE.EdgeList_Add(swigCPtr, Edge.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.EdgeList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The only public constructor; the capacity reaches the native side without a managed range
  /// check.
  /// </summary>
  public EdgeList(int capacity) : this(LibGPINVOKE.new_EdgeList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Edge getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.EdgeList_getitem(swigCPtr, index);
    Edge ret = (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
