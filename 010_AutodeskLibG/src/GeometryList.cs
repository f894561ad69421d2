/*
 * Wraps a native list of geometry with indexed reads, a count, enumeration and appends;
 * Geometry.split, explode and trim return it. Items come back as new owning base Geometry
 * wrappers, or null for a zero pointer, and every native call is followed by a pending-error
 * check. The native list is deleted on Dispose or in the finalizer, and only when this wrapper
 * owns it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class GeometryList : IDisposable, IEnumerable<Geometry> {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from the constructor argument; Geometry.split, explode and trim always pass true.
  /// </summary>
  protected bool swigCMemOwn;

  internal GeometryList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GeometryList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GeometryList() {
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
          LibGPINVOKE.delete_GeometryList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Geometry this[int index] {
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
  public IEnumerator<Geometry> GetEnumerator() {
    // For a split into 2 pieces the loop makes three size calls and two getitem calls, yielding
    // two new wrappers the caller should dispose.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(Geometry x) {
    // Only the handle is passed; a null item becomes a zero handle.
    LibGPINVOKE.GeometryList_Add(swigCPtr, Geometry.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.GeometryList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public GeometryList(int capacity) : this(LibGPINVOKE.new_GeometryList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Geometry getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.GeometryList_getitem(swigCPtr, index);
    // The wrapper type is always Geometry; a narrower view needs a subclass cast such as
    // Ellipse.cast.
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
