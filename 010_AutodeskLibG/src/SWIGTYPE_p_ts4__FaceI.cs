/*
 * Keeps one native pointer in a HandleRef that getCPtr exposes for interop; nothing here reads,
 * copies or frees the data it points to.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ts4__FaceI {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ts4__FaceI(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ts4__FaceI() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null argument yields a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_ts4__FaceI obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
