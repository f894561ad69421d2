/*
 * Stores a native pointer in a HandleRef; derived types can start from a zero pointer through the
 * protected constructor, and getCPtr reads the handle.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__Plane {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ts4__Plane(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ts4__Plane() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__Plane obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
