/*
 * Exposes a native curve in the C# Curve hierarchy. An existing object can be loaded from an ASM
 * curve and converted back to one, and in-place operations reverse, move, transform or destroy its
 * native curve. Like its siblings, it keeps a derived handle with its own ownership flag beside
 * the base's upcast handle. After every native call it throws any error the native side recorded.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class CurveCurve : Curve {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer; this level deletes the native object only when
  /// cMemoryOwn was true.
  /// </summary>
  internal CurveCurve(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.CurveCurve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CurveCurve obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CurveCurve() {
    Dispose();
  }

  /// <summary>
  /// The lock and the flag cleared before the delete keep the native object from being deleted
  /// twice; the base is released last.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_CurveCurve(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public CurveCurve() : this(LibGPINVOKE.new_CurveCurve__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public CurveCurve(SWIGTYPE_p_DS_ID id) : this(LibGPINVOKE.new_CurveCurve__SWIG_1(SWIGTYPE_p_DS_ID.getCPtr(id)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Loads this existing native object from curve in place.
  /// </summary>
  public void init_with_asm_curve(SWIGTYPE_p_ASM__curve_xs curve) {
    LibGPINVOKE.CurveCurve_init_with_asm_curve(swigCPtr, SWIGTYPE_p_ASM__curve_xs.getCPtr(curve));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A new owning wrapper is built with no zero-pointer check, so the result is never null.
  /// </summary>
  public override SWIGTYPE_p_ASM__curve_xs to_curve_xs() {
    SWIGTYPE_p_ASM__curve_xs ret = new SWIGTYPE_p_ASM__curve_xs(LibGPINVOKE.CurveCurve_to_curve_xs(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void reverse() {
    LibGPINVOKE.CurveCurve_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string type_name() {
    string ret = LibGPINVOKE.CurveCurve_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Moves this native curve in place by x, y and z.
  /// </summary>
  public override void translate(double x, double y, double z) {
    LibGPINVOKE.CurveCurve_translate(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void transform(CoordinateSystem cs) {
    LibGPINVOKE.CurveCurve_transform(swigCPtr, CoordinateSystem.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Acts on this wrapper's native object; the wrapper itself and its handle stay as they are.
  /// </summary>
  public override void destroy_curve() {
    LibGPINVOKE.CurveCurve_destroy_curve(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The clone comes back as a plain owning DSObject wrapper, or null for a zero pointer.
  /// </summary>
  public override DSObject clone() {
    IntPtr cPtr = LibGPINVOKE.CurveCurve_clone(swigCPtr);
    DSObject ret = (cPtr == IntPtr.Zero) ? null : new DSObject(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
