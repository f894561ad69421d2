/*
 * Wraps a native object that can be moved, rotated, scaled and reflected, as a DSObject with its
 * own derived handle beside the upcast one held by the base. Each transform forwards this handle
 * with its arguments to a matching LibGPINVOKE call, passing wrapped arguments as handles and null
 * arguments as zero handles, then rethrows any exception the native call left pending. The void
 * overloads return nothing, so any effect lives on the native object; the non-uniform scale
 * overloads, scale_1d, scale_2d, clone and context_coordinate_system instead return a new owning
 * wrapper, or null for a zero pointer.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class TransformableItem : DSObject {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must run delete_TransformableItem; the base keeps its own
  /// ownership of the upcast handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal static new HandleRef getCPtr(TransformableItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The flag is cleared before the delete so a repeated Dispose or a finalizer cannot delete
    // twice; base.Dispose still runs when the handle was already zero.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TransformableItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Ownership of the upcast pointer always goes to the base; cMemoryOwn governs only swigCPtr.
  /// </summary>
  internal TransformableItem(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TransformableItem_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The overloads differ only in which native entry point receives the arguments: three
  /// components, a Vector, or a Vector with a distance.
  /// </summary>
  virtual public void translate(double x, double y, double z) {
    LibGPINVOKE.TransformableItem_translate__SWIG_0(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void translate(Vector v) {
    LibGPINVOKE.TransformableItem_translate__SWIG_1(swigCPtr, Vector.getCPtr(v));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void translate(Vector v, double dist) {
    LibGPINVOKE.TransformableItem_translate__SWIG_2(swigCPtr, Vector.getCPtr(v), dist);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes an opaque wrapped native transform; only its handle is forwarded.
  /// </summary>
  virtual public void transform(SWIGTYPE_p_ASM__transf cs) {
    LibGPINVOKE.TransformableItem_transform(swigCPtr, SWIGTYPE_p_ASM__transf.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Arguments reach the native call in the declared order, target system first and source second,
  /// so swapping them changes the call.
  /// </summary>
  virtual public void transform_from_to(CoordinateSystem to_cs, CoordinateSystem from_cs) {
    LibGPINVOKE.TransformableItem_transform_from_to(swigCPtr, CoordinateSystem.getCPtr(to_cs), CoordinateSystem.getCPtr(from_cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Angles are passed through as given in degrees; no conversion happens on the managed side.
  /// </summary>
  virtual public void rotate(Plane origin, double degrees) {
    LibGPINVOKE.TransformableItem_rotate__SWIG_0(swigCPtr, Plane.getCPtr(origin), degrees);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void rotate(Point origin, Vector axis, double degrees) {
    LibGPINVOKE.TransformableItem_rotate__SWIG_1(swigCPtr, Point.getCPtr(origin), Vector.getCPtr(axis), degrees);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void scale(double scale_factor) {
    LibGPINVOKE.TransformableItem_scale__SWIG_0(swigCPtr, scale_factor);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void scale(Point origin, double scale_factor) {
    LibGPINVOKE.TransformableItem_scale__SWIG_1(swigCPtr, Point.getCPtr(origin), scale_factor);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three points are forwarded; unlike scale_1d, this overload returns nothing.
  /// </summary>
  virtual public void scale(Point base_, Point pick0, Point pick1) {
    LibGPINVOKE.TransformableItem_scale__SWIG_2(swigCPtr, Point.getCPtr(base_), Point.getCPtr(pick0), Point.getCPtr(pick1));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void reflect(Plane mirror_plane) {
    LibGPINVOKE.TransformableItem_reflect(swigCPtr, Plane.getCPtr(mirror_plane));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the uniform scale overloads, this returns a wrapper around the pointer the native call
  /// gives back, owned by that wrapper, and null when the pointer is zero.
  /// </summary>
  virtual public TransformableItem scale(double x_scale_factor, double y_scale_factor, double z_scale_factor) {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_scale__SWIG_3(swigCPtr, x_scale_factor, y_scale_factor, z_scale_factor);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public TransformableItem scale(Plane basePlane, double x_scale_factor, double y_scale_factor, double z_scale_factor) {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_scale__SWIG_4(swigCPtr, Plane.getCPtr(basePlane), x_scale_factor, y_scale_factor, z_scale_factor);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public TransformableItem scale_1d(Point base_, Point pick0, Point pick1) {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_scale_1d(swigCPtr, Point.getCPtr(base_), Point.getCPtr(pick0), Point.getCPtr(pick1));
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public TransformableItem scale_2d(Plane base_, Point pick0, Point pick1) {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_scale_2d(swigCPtr, Plane.getCPtr(base_), Point.getCPtr(pick0), Point.getCPtr(pick1));
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public CoordinateSystem context_coordinate_system() {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_context_coordinate_system(swigCPtr);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned wrapper owns its native pointer and is disposed apart from this object.
  /// </summary>
  virtual public TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.TransformableItem_clone(swigCPtr);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
