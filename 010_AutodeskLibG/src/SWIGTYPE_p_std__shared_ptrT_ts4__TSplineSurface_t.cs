/*
 * Wraps an opaque native pointer in a HandleRef so interop calls can pass it, and getCPtr turns a
 * null wrapper into a zero pointer.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__shared_ptrT_ts4__TSplineSurface_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ts4__TSplineSurface_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ts4__TSplineSurface_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ts4__TSplineSurface_t obj) {
    // A null argument maps to IntPtr.Zero rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
