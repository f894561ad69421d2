/*
 * Holds two boolean settings, double_sided and wire_body, in a native structure. Each property get
 * or set is a native call on that structure, with no C#-side copy, and any pending native error is
 * thrown after the call.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class body_requirement_context_type : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native structure.
  /// </summary>
  internal body_requirement_context_type(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(body_requirement_context_type obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~body_requirement_context_type() {
    Dispose();
  }

  /// <summary>
  /// The lock and the flag cleared before the delete make the native delete happen at most once
  /// across a finalizer and an explicit Dispose.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_body_requirement_context_type(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Reads and writes go straight to the native field, so the value seen is whatever the native
  /// structure holds at that moment.
  /// </summary>
  public bool double_sided {
    set {
      LibGPINVOKE.body_requirement_context_type_double_sided_set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = LibGPINVOKE.body_requirement_context_type_double_sided_get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool wire_body {
    set {
      LibGPINVOKE.body_requirement_context_type_wire_body_set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = LibGPINVOKE.body_requirement_context_type_wire_body_get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native structure that this wrapper owns.
  /// </summary>
  public body_requirement_context_type() : this(LibGPINVOKE.new_body_requirement_context_type(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
