/*
 * Wraps a native ManifoldPolySurface as a managed PolySurface and forwards each call through
 * LibGPINVOKE. After every native call it checks SWIGPendingException and rethrows any error the
 * native side stored. Each instance keeps its own native handle and ownership flag, separate from
 * the upcast handle held by PolySurface. Dispose releases the derived part first and then hands
 * off to the base class. Factory methods and nullable queries turn a zero native pointer into
 * null, and otherwise wrap the result as owned.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class ManifoldPolySurface : PolySurface {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class receives the upcast pointer and always owns it, while this class's own
  /// ownership follows cMemoryOwn, so the two handles are released separately.
  /// </summary>
  internal ManifoldPolySurface(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.ManifoldPolySurface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ManifoldPolySurface obj) {
    // A null wrapper maps to a zero handle, so a null argument reaches native code as a zero
    // pointer instead of throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ManifoldPolySurface() {
    // The finalizer reuses Dispose; the zero-handle check keeps a second run from deleting the
    // native object again.
    Dispose();
  }

  public override void Dispose() {
    // Locking the instance makes concurrent Dispose calls take turns, so the native delete runs at
    // most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so any later Dispose cannot free the same
          // native object twice.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_ManifoldPolySurface(swigCPtr);
        }
        // The handle is zeroed even when this wrapper did not own it, so later Dispose calls skip
        // the native delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base Dispose runs on every call, including repeat calls, and the base class guards its
      // own handle.
      base.Dispose();
    }
  }

  public ManifoldPolySurface() : this(LibGPINVOKE.new_ManifoldPolySurface__SWIG_0(), true) {
    // A native constructor failure is stored rather than thrown, so it surfaces here after the
    // wrapper already exists.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public ManifoldPolySurface(SWIGTYPE_p_DS_ID id) : this(LibGPINVOKE.new_ManifoldPolySurface__SWIG_1(SWIGTYPE_p_DS_ID.getCPtr(id)), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static ManifoldPolySurface by_joined_manifold_surfaces(SurfaceList surfaces, SeamDirection dir) {
    // The SeamDirection enum crosses to native code as its underlying int value.
    IntPtr cPtr = LibGPINVOKE.ManifoldPolySurface_by_joined_manifold_surfaces__SWIG_0(SurfaceList.getCPtr(surfaces), (int)dir);
    ManifoldPolySurface ret = (cPtr == IntPtr.Zero) ? null : new ManifoldPolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ManifoldPolySurface by_joined_manifold_surfaces(SurfaceList surfaces) {
    // This overload passes no seam direction, so the direction comes from the native overload.
    IntPtr cPtr = LibGPINVOKE.ManifoldPolySurface_by_joined_manifold_surfaces__SWIG_1(SurfaceList.getCPtr(surfaces));
    ManifoldPolySurface ret = (cPtr == IntPtr.Zero) ? null : new ManifoldPolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void init_with_surfaces_and_direction(SurfaceList surfaces, SeamDirection dir) {
    // Reinitializes the existing native object through swigCPtr instead of creating a new one.
    LibGPINVOKE.ManifoldPolySurface_init_with_surfaces_and_direction(swigCPtr, SurfaceList.getCPtr(surfaces), (int)dir);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override CurveList perimeter_curves() {
    // There is no zero-pointer check, so a CurveList wrapper is always returned and owns the
    // native list.
    CurveList ret = new CurveList(LibGPINVOKE.ManifoldPolySurface_perimeter_curves(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UV uv_parameter_at_point(Point arg0) {
    IntPtr cPtr = LibGPINVOKE.ManifoldPolySurface_uv_parameter_at_point(swigCPtr, Point.getCPtr(arg0));
    // Returns null when the native call returns no UV, for example when the point cannot be
    // mapped.
    UV ret = (cPtr == IntPtr.Zero) ? null : new UV(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SurfaceList surfaces() {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.ManifoldPolySurface_surfaces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.ManifoldPolySurface_clone(swigCPtr);
    // The result is wrapped as a plain TransformableItem, not as a ManifoldPolySurface.
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string type_name() {
    string ret = LibGPINVOKE.ManifoldPolySurface_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
