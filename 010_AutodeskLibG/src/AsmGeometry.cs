/*
 * Wraps a native geometry object as a Geometry subclass. It overrides translate, type_name, clone
 * and is_almost_equal_to with direct native calls, each rethrowing any pending native error. It
 * holds its own handle beside the upcast one given to the base, and Dispose releases its own
 * handle before calling the base's.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class AsmGeometry : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base constructor always receives ownership of the upcast pointer; swigCMemOwnDerived alone
  /// follows cMemoryOwn.
  /// </summary>
  internal AsmGeometry(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.AsmGeometry_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AsmGeometry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_AsmGeometry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Moves this object in place by x, y and z, and returns nothing.
  /// </summary>
  public override void translate(double x, double y, double z) {
    LibGPINVOKE.AsmGeometry_translate(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string type_name() {
    string ret = LibGPINVOKE.AsmGeometry_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The copy is wrapped as a plain TransformableItem, not an AsmGeometry, and null is returned for
  /// a zero pointer.
  /// </summary>
  public override TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.AsmGeometry_clone(swigCPtr);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_almost_equal_to(Geometry arg0) {
    bool ret = LibGPINVOKE.AsmGeometry_is_almost_equal_to(swigCPtr, Geometry.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
