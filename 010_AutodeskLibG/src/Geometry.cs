/*
 * Exposes generic geometry operations on a native handle: casting from any DSObject, type naming,
 * near-equality, splitting, exploding, trimming, cloning for non-uniform scaling and in-place
 * transformation. Each method passes swigCPtr and any argument handles to a native call, wraps the
 * result and throws any pending native error. Most of these methods are virtual, so subclasses can
 * replace them. Disposal frees this class's handle and then calls the GraphicItem chain under the
 * same lock.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every geometry wrapper: a graphic item that the kernel can cast, compare, split and
/// explode. It keeps its own handle beside the upcast handle held by GraphicItem.
/// </summary>
public class Geometry : GraphicItem {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of swigCPtr only; the GraphicItem base is always given ownership of the upcast
  /// handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Geometry(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Geometry_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Geometry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Geometry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Static entry from the DSObject root: a zero pointer from the native cast gives null, otherwise
  /// a new owning Geometry that subclasses can narrow with their own cast.
  /// </summary>
  public static Geometry cast(DSObject arg0) {
    IntPtr cPtr = LibGPINVOKE.Geometry_cast(DSObject.getCPtr(arg0));
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string type_name() {
    string ret = LibGPINVOKE.Geometry_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null argument is passed as a zero handle; how close counts as almost equal is decided
  /// natively.
  /// </summary>
  public virtual bool is_almost_equal_to(Geometry arg0) {
    bool ret = LibGPINVOKE.Geometry_is_almost_equal_to(swigCPtr, Geometry.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The pieces come back in a new owning GeometryList whose items are base Geometry wrappers; the
  /// list itself is never null.
  /// </summary>
  public virtual GeometryList split(Geometry tool) {
    GeometryList ret = new GeometryList(LibGPINVOKE.Geometry_split(swigCPtr, Geometry.getCPtr(tool)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual GeometryList explode() {
    GeometryList ret = new GeometryList(LibGPINVOKE.Geometry_explode(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null tool or pick point is passed on as a zero handle.
  /// </summary>
  public virtual GeometryList trim(Geometry tool, Point pick_point) {
    GeometryList ret = new GeometryList(LibGPINVOKE.Geometry_trim(swigCPtr, Geometry.getCPtr(tool), Point.getCPtr(pick_point)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a TransformableItem rather than a Geometry, or null when no pointer comes back.
  /// </summary>
  public virtual TransformableItem clone_for_non_uniform_scaling() {
    IntPtr cPtr = LibGPINVOKE.Geometry_clone_for_non_uniform_scaling(swigCPtr);
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes this geometry through the native call and returns nothing.
  /// </summary>
  public virtual void transform(CoordinateSystem cs) {
    LibGPINVOKE.Geometry_transform(swigCPtr, CoordinateSystem.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
