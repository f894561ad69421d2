/*
 * Holds a handle to a native pair and manages only its lifetime: the class exposes no way to read
 * either value and is created only through the internal constructor. Dispose and the finalizer
 * share one release path, guarded by the lock, that deletes the pair at most once and only when it
 * is owned.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native pair of doubles, such as a (u, v) parameter.
/// </summary>
public class DoublePair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DoublePair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DoublePair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DoublePair() {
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
          LibGPINVOKE.delete_DoublePair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

}

}
