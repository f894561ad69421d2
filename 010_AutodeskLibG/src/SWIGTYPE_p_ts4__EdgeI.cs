/*
 * Holds a native pointer as an opaque HandleRef with no members that use it; getCPtr hands it to
 * interop calls.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__EdgeI {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ts4__EdgeI(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Zero pointer, no wrapper object.
  /// </summary>
  protected SWIGTYPE_p_ts4__EdgeI() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__EdgeI obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
