/*
 * Wraps a native pair of u and v coordinates. It deletes the pair on Dispose or finalization only
 * when it owns it. Each native call is followed by a rethrow of any exception LibGPINVOKE reports
 * as pending.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class UV : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so repeated disposal cannot free the object twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal UV(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UV obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UV() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_UV(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Both constructors and by_coordinates create an owned native object; by_coordinates reaches it
  /// through a separate native factory.
  /// </summary>
  public UV() : this(LibGPINVOKE.new_UV__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public UV(double u, double v) : this(LibGPINVOKE.new_UV__SWIG_1(u, v), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static UV by_coordinates(double u_param, double v_param) {
    UV ret = new UV(LibGPINVOKE.UV_by_coordinates(u_param, v_param), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// u and v read the native values on every call; nothing is cached in managed fields.
  /// </summary>
  public double u() {
    double ret = LibGPINVOKE.UV_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double v() {
    double ret = LibGPINVOKE.UV_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
