/*
 * Wraps a native user color under Color with the same split ownership: Color always owns the
 * upcast pointer, and this level deletes its own pointer only when flagged.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class UserColor : Color {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal UserColor(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.UserColor_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(UserColor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_UserColor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public virtual string type_name() {
    string ret = LibGPINVOKE.UserColor_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Allocates a fresh native object with new_UserColor and owns it; a native error recorded during
  /// allocation is thrown once the wrapper is built.
  /// </summary>
  public UserColor() : this(LibGPINVOKE.new_UserColor(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
