/*
 * Wraps a native list of points that PanelSurface.get_panel_points returns and that callers can
 * also create with a capacity and append to. It has no parameterless constructor and no RemoveAt.
 * Reads go through Count and the indexer, and each is a native call.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public class PointPtrList : IDisposable, IEnumerable<Point> {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal PointPtrList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PointPtrList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PointPtrList() {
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
          LibGPINVOKE.delete_PointPtrList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public Point this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The unsigned native size is cast to int, so a size above int.MaxValue would turn negative
      // in an unchecked context.
      return (int)size();
    }
  }

  /// <summary>
  /// Reads each item through the indexer, so every item is a new wrapper that owns its handle.
  /// </summary>
  public IEnumerator<Point> GetEnumerator() {
    // Count is read again before each item, so each step makes a native size call and a getitem
    // call.
    for (int i = 0; i < Count; i++)
      yield return this[i];
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }

  public void Add(Point x) {
    LibGPINVOKE.PointPtrList_Add(swigCPtr, Point.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.PointPtrList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The capacity is passed to native code as given, and the new list is owned and deleted on
  /// Dispose.
  /// </summary>
  public PointPtrList(int capacity) : this(LibGPINVOKE.new_PointPtrList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private Point getitem(int index) {
    IntPtr cPtr = LibGPINVOKE.PointPtrList_getitem(swigCPtr, index);
    // When native code returns a zero pointer, the caller gets null rather than a Point.
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
