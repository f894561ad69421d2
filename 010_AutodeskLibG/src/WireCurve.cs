/*
 * Wraps a native wire-curve object as a Curve, forwarding each operation through LibGPINVOKE on
 * the held native handle. The constructor passes the base class an upcast pointer with ownership
 * set to true, while this class keeps the raw pointer and its own ownership flag. After each
 * native call, any pending exception queued by the native side is retrieved and thrown, so errors
 * surface only once the call has returned. Dispose, whether called directly or from the finalizer,
 * deletes the derived native object at most once and then hands off to the base class.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class WireCurve : Curve {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; it is cleared before deletion so
  /// that a repeated Dispose does not delete it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal WireCurve(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.WireCurve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WireCurve obj) {
    // A null wrapper yields a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~WireCurve() {
    Dispose();
  }

  public override void Dispose() {
    // Serializes Dispose on this instance so that the check and the delete happen together.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_WireCurve(swigCPtr);
        }
        // Zeroing the handle makes any later Dispose skip this block.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base class releases its own upcast pointer.
      base.Dispose();
    }
  }

  public WireCurve() : this(LibGPINVOKE.new_WireCurve__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public WireCurve(SWIGTYPE_p_DS_ID id) : this(LibGPINVOKE.new_WireCurve__SWIG_1(SWIGTYPE_p_DS_ID.getCPtr(id)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void destroy_curve() {
    LibGPINVOKE.WireCurve_destroy_curve(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void init_with_asm_body(SWIGTYPE_p_ASM__BODY_xs b) {
    LibGPINVOKE.WireCurve_init_with_asm_body(swigCPtr, SWIGTYPE_p_ASM__BODY_xs.getCPtr(b));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string type_name() {
    string ret = LibGPINVOKE.WireCurve_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_closed() {
    bool ret = LibGPINVOKE.WireCurve_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_ASM__curve_xs to_curve_xs() {
    // The returned wrapper is given ownership of the native result.
    SWIGTYPE_p_ASM__curve_xs ret = new SWIGTYPE_p_ASM__curve_xs(LibGPINVOKE.WireCurve_to_curve_xs(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void reverse() {
    LibGPINVOKE.WireCurve_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override SWIGTYPE_p_ASM__EDGE_xs to_edge() {
    SWIGTYPE_p_ASM__EDGE_xs ret = new SWIGTYPE_p_ASM__EDGE_xs(LibGPINVOKE.WireCurve_to_edge(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SWIGTYPE_p_ASM__BODY_xs to_wire() {
    SWIGTYPE_p_ASM__BODY_xs ret = new SWIGTYPE_p_ASM__BODY_xs(LibGPINVOKE.WireCurve_to_wire(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void translate(double x, double y, double z) {
    LibGPINVOKE.WireCurve_translate(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void transform(CoordinateSystem cs) {
    LibGPINVOKE.WireCurve_transform(swigCPtr, CoordinateSystem.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override DSObject clone() {
    IntPtr cPtr = LibGPINVOKE.WireCurve_clone(swigCPtr);
    // A zero pointer gives null; otherwise the copy is wrapped as a plain DSObject that owns it,
    // not as a WireCurve.
    DSObject ret = (cPtr == IntPtr.Zero) ? null : new DSObject(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
