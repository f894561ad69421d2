/*
 * Carries a native pointer opaquely: the internal constructor stores it, and getCPtr returns it to
 * interop code, or a zero handle when given null.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__NurbsCurve3d {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ts4__NurbsCurve3d(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ts4__NurbsCurve3d() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__NurbsCurve3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
