/*
 * Exposes a native B-spline poly-surface as a C# object derived from PolySurface, with its own
 * native handle and ownership flag beside the base's upcast handle. Instances come from the
 * constructors or from the joining factory. A native call then either fills an existing object
 * from a vector of B-spline surfaces or reads and changes it in place. After each LibGPINVOKE
 * call, any pending native error is thrown as a C# exception. Results wrapped from native pointers
 * are owned by the new C# wrappers, and a zero pointer becomes null wherever the code checks for
 * it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class BSplinePolySurface : PolySurface {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base gets the upcast pointer and always owns it; this level owns the native object only
  /// when cMemoryOwn is true.
  /// </summary>
  internal BSplinePolySurface(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.BSplinePolySurface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null becomes a zero handle, which the native side receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(BSplinePolySurface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BSplinePolySurface() {
    Dispose();
  }

  /// <summary>
  /// The lock stops a finalizer and an explicit Dispose from deleting the same native object twice.
  /// The flag is cleared before the delete and the handle zeroed after it, so repeated calls do
  /// nothing here before passing on to the base.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_BSplinePolySurface(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BSplinePolySurface() : this(LibGPINVOKE.new_BSplinePolySurface__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public BSplinePolySurface(SWIGTYPE_p_DS_ID id) : this(LibGPINVOKE.new_BSplinePolySurface__SWIG_1(SWIGTYPE_p_DS_ID.getCPtr(id)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is wrapped as a PolySurface, not a BSplinePolySurface, and is null when the native
  /// cast yields a zero pointer.
  /// </summary>
  public static PolySurface cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurface_cast(Geometry.getCPtr(arg0));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Joins the given B-spline surfaces into a new native poly-surface owned by the returned
  /// wrapper; a zero pointer gives null.
  /// </summary>
  public static BSplinePolySurface by_joined_bspline_surfaces(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineSurface_t_t surfs) {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurface_by_joined_bspline_surfaces(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineSurface_t_t.getCPtr(surfs));
    BSplinePolySurface ret = (cPtr == IntPtr.Zero) ? null : new BSplinePolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fills this existing native object from surfs in place rather than making a new one; a native
  /// error is thrown after the call.
  /// </summary>
  public void init_with_bspline_surfaces(SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineSurface_t_t surfs) {
    LibGPINVOKE.BSplinePolySurface_init_with_bspline_surfaces(swigCPtr, SWIGTYPE_p_std__vectorT_std__shared_ptrT_ds__BSplineSurface_t_t.getCPtr(surfs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The list is wrapped without a zero-pointer check, so this returns a SurfaceList wrapper, never
  /// null, and that wrapper owns the native list.
  /// </summary>
  public override SurfaceList surfaces() {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.BSplinePolySurface_surfaces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Applies cs to this native object in place; nothing new is returned.
  /// </summary>
  public override void transform(CoordinateSystem cs) {
    LibGPINVOKE.BSplinePolySurface_transform(swigCPtr, CoordinateSystem.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurface_clone(swigCPtr);
    // The clone comes back as a plain TransformableItem wrapper owned by the caller, not as a
    // BSplinePolySurface.
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped the same way as clone: an owning TransformableItem, or null for a zero pointer.
  /// </summary>
  public override TransformableItem clone_for_non_uniform_scaling() {
    IntPtr cPtr = LibGPINVOKE.BSplinePolySurface_clone_for_non_uniform_scaling(swigCPtr);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string type_name() {
    string ret = LibGPINVOKE.BSplinePolySurface_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
