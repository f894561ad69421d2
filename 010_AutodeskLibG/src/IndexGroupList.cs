/*
 * Holds a native list of index groups through a handle and deletes it on Dispose or finalization,
 * but only when this wrapper owns it. The public constructor creates and owns a native list of the
 * given capacity, while the internal one adopts a pointer with the ownership its caller chooses.
 * Add sends the group's handle to native code and then rethrows any error recorded there.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class IndexGroupList : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IndexGroupList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IndexGroupList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IndexGroupList() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      // Ownership is cleared before the delete and the handle is zeroed after it. A repeated
      // Dispose, or the finalizer after Dispose, then finds a zero handle and does nothing.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_IndexGroupList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void Add(IndexGroup x) {
    LibGPINVOKE.IndexGroupList_Add(swigCPtr, IndexGroup.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public IndexGroupList(int capacity) : this(LibGPINVOKE.new_IndexGroupList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
