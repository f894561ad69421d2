/*
 * Holds an opaque native SWIGTYPE_p_ASM__LOOP_xs pointer without owning it: there is no Dispose or
 * finalizer, and futureUse is ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class SWIGTYPE_p_ASM__LOOP_xs {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ASM__LOOP_xs(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ASM__LOOP_xs() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ASM__LOOP_xs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
