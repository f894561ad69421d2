/*
 * Wraps a native list of vectors that .NET code can only build: create it with a capacity, Add
 * vectors, then pass it on through getCPtr. It offers no count, indexer or enumeration.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class VectorList : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VectorList(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(VectorList obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VectorList() {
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
          LibGPINVOKE.delete_VectorList(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public void Add(Vector x) {
    // Passes the vector's handle, or a zero handle when x is null. Native errors are rethrown
    // afterwards.
    LibGPINVOKE.VectorList_Add(swigCPtr, Vector.getCPtr(x));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// capacity goes straight to the native constructor, and this wrapper owns the new list.
  /// </summary>
  public VectorList(int capacity) : this(LibGPINVOKE.new_VectorList__SWIG_2(capacity), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
