/*
 * Wraps a native pointer so it can be passed to interop calls.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__NurbsSurface3d {
  private HandleRef swigCPtr;

  /// <summary>
  /// Storing this as the HandleRef wrapper keeps the object from being collected while an interop
  /// call is using the handle.
  /// </summary>
  internal SWIGTYPE_p_ts4__NurbsSurface3d(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ts4__NurbsSurface3d() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__NurbsSurface3d obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
