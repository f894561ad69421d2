namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Root of the kernel wrappers. It owns one native handle; each derived wrapper passes it the
/// upcast of its own handle and keeps that own handle beside it.
/// </summary>
public class DSObject : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DSObject(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DSObject obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DSObject() {
    Dispose(false);
  }

  /// <summary>
  /// Virtual, so that the wrappers of the earlier generation, which override Dispose(), join the
  /// chain: their override frees their own handle, then this frees every other level.
  /// </summary>
  public virtual void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_DSObject(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public int hash_code {
    get {
      int ret = LibGPINVOKE.DSObject_hash_code_get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public virtual bool is_text() {
    bool ret = LibGPINVOKE.DSObject_is_text(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string as_string() {
    string ret = LibGPINVOKE.DSObject_as_string(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
