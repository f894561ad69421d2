/*
 * Carries an opaque native pointer between native calls without owning it: there is no Dispose, so
 * the native object is never freed through this wrapper.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ASM__transf {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ASM__transf(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ASM__transf() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ASM__transf obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
