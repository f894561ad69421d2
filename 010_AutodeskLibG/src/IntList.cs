/*
 * Wraps a native list of integers that callers build with Add and read by index; PanelSurface
 * takes one as its list of panel indices. Each public constructor creates and owns a new native
 * list, one empty and one with a given capacity. After every native call, a check rethrows any
 * error the native side recorded.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class IntList : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IntList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IntList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IntList() {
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
          LibGPINVOKE.delete_IntList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int this[int index] {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The native size is unsigned. In the default unchecked context, a size above int.MaxValue
      // would come back negative.
      return (int)size();
    }
  }

  public void Add(int x) {
    LibGPINVOKE.IntList_Add(swigCPtr, x);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public IntList() : this(LibGPINVOKE.new_IntList__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The capacity is passed to native code as given, and the resulting list is owned and deleted on
  /// Dispose.
  /// </summary>
  public IntList(int capacity) : this(LibGPINVOKE.new_IntList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  private uint size() {
    uint ret = LibGPINVOKE.IntList_size(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private int getitem(int index) {
    // Items are plain ints, so no wrapper or null check is needed, unlike in the object lists.
    int ret = LibGPINVOKE.IntList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
