/*
 * Wraps opaque native pointers in four managed handle types that share no state; each instance
 * holds one pointer fixed at construction, and interop calls receive it through the static
 * getCPtr. The code here never reads, writes or frees the memory pointed to.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ds__topology__Cell {
  /// <summary>
  /// Pairs the pointer with this wrapper so the wrapper stays reachable while a native call holds
  /// the HandleRef.
  /// </summary>
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ds__topology__Cell(global::System.IntPtr cPtr, bool futureUse) {
    // cPtr is stored as given, including zero.
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ds__topology__Cell() {
    // With no wrapper and a zero pointer, a derived instance stands for a null native pointer.
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ds__topology__Cell obj) {
    // A null wrapper yields a zero pointer instead of throwing, so null passes straight to native
    // code.
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Same layout and null handling as the type above; only the wrapped pointer's type differs.
/// </summary>
public class SWIGTYPE_p_ds__topology__CellFace {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ds__topology__CellFace(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ds__topology__CellFace() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ds__topology__CellFace obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_ds__topology__Shell {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_ds__topology__Shell(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_ds__topology__Shell() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_ds__topology__Shell obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_std__vectorT_double_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_std__vectorT_double_t_t(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_std__vectorT_double_t_t() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__vectorT_double_t_t obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }
}

}
