/*
 * Wraps a native list of floats that offers only indexed reads and lifetime management: there is
 * no count, no enumeration and no way to add, so the caller must know the valid index range from
 * elsewhere.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class FloatList : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Checked by Dispose and cleared before the delete, so the release runs at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal FloatList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FloatList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FloatList() {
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
          LibGPINVOKE.delete_FloatList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public float this[int index] {
    get {
      return getitem(index);
    }
  }

  private float getitem(int index) {
    // No managed bounds check; the value is copied out and any native error is thrown by the check
    // below.
    float ret = LibGPINVOKE.FloatList_getitem(swigCPtr, index);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
