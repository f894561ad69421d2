/*
 * Opaque holder for a native pointer; getCPtr gives interop code the stored handle, or a zero one
 * when the object is null.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__TopoI {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ts4__TopoI(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ts4__TopoI() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__TopoI obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
