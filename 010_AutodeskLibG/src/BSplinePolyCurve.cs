/*
 * Exposes a native B-spline poly-curve as a C# object in the PolyCurve hierarchy. Each instance
 * keeps its own native handle alongside the upcast handle held by the base, plus a flag for
 * whether this level must delete the native object. Every call goes through LibGPINVOKE and then
 * checks SWIGPendingException, so an error recorded natively is thrown in C# right after the call
 * returns. Factory methods return null for a zero native pointer and otherwise hand back a wrapper
 * that owns the result.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class BSplinePolyCurve : PolyCurve {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always owns the upcast pointer, while ownership at this level follows cMemoryOwn;
  /// swigCPtr keeps the original pointer for this class's own native calls.
  /// </summary>
  internal BSplinePolyCurve(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.BSplinePolyCurve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null sends a null pointer to the native call
  /// instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(BSplinePolyCurve obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BSplinePolyCurve() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps a finalizer and an explicit Dispose from both deleting the
    // native object. Clearing the flag before the delete and zeroing the handle after it make any
    // later call a no-op at this level.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_BSplinePolyCurve(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base then releases its own upcast handle, after the derived one is gone.
      base.Dispose();
    }
  }

  /// <summary>
  /// Any error the native constructor recorded is thrown only after the wrapper exists; the wrapper
  /// owns the new object.
  /// </summary>
  public BSplinePolyCurve() : this(LibGPINVOKE.new_BSplinePolyCurve__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public BSplinePolyCurve(SWIGTYPE_p_DS_ID id) : this(LibGPINVOKE.new_BSplinePolyCurve__SWIG_1(SWIGTYPE_p_DS_ID.getCPtr(id)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer from the native cast gives null; otherwise the result is a new owning wrapper.
  /// </summary>
  public static BSplinePolyCurve cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolyCurve_cast(Geometry.getCPtr(arg0));
    BSplinePolyCurve ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds the poly-curve natively from the whole CurveList; null comes back when the native side
  /// returns a zero pointer.
  /// </summary>
  public static BSplinePolyCurve by_converting_curves(CurveList curves) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolyCurve_by_converting_curves(CurveList.getCPtr(curves));
    BSplinePolyCurve ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Joins the given B-spline curves natively; a zero pointer from the native call becomes null.
  /// </summary>
  public static BSplinePolyCurve by_joined_bspline_curves(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineCurve_t_t curves) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolyCurve_by_joined_bspline_curves(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineCurve_t_t.getCPtr(curves));
    BSplinePolyCurve ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.BSplinePolyCurve_clone(swigCPtr);
    // The result is a plain TransformableItem wrapper, not a BSplinePolyCurve, so a C# cast of it to the
    // derived type fails.
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrapping as clone: an owning TransformableItem, or null for a zero pointer.
  /// </summary>
  public override TransformableItem clone_for_non_uniform_scaling() {
    IntPtr cPtr = LibGPINVOKE.BSplinePolyCurve_clone_for_non_uniform_scaling(swigCPtr);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string type_name() {
    string ret = LibGPINVOKE.BSplinePolyCurve_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
