/*
 * Wraps a native solid and exposes measurements, Boolean combinations, edge rounding and shelling,
 * each as a single native call followed by a rethrow of any pending native error. Operations that
 * make a shape return a new Solid that owns its native object, or null when the native side
 * returns a zero pointer. Disposal frees this class's own handle first and then passes on to the
 * Topology base.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native solid body.
/// </summary>
public class Solid : Topology {
  /// <summary>
  /// Handle to the solid as this class sees it; the base class is given a separately upcast pointer
  /// from the same native object.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Covers ownership of swigCPtr alone; the base always receives true for its own pointer,
  /// whatever cMemoryOwn says.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Solid(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Solid_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Solid obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under the same lock as the base and releases this class's pointer only if it is owned. It
  /// always calls base.Dispose, even when this handle was already zero.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Solid(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Wraps whatever the native cast returns: a zero pointer gives null, and a null arg0 reaches the
  /// native side as a zero handle.
  /// </summary>
  public static Solid cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Solid_cast(Geometry.getCPtr(arg0));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double area() {
    double ret = LibGPINVOKE.Solid_area(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double volume() {
    double ret = LibGPINVOKE.Solid_volume(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point centroid() {
    IntPtr cPtr = LibGPINVOKE.Solid_centroid(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Solid csg_union(Solid other) {
    IntPtr cPtr = LibGPINVOKE.Solid_csg_union(swigCPtr, Solid.getCPtr(other));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Solid difference(Solid other) {
    IntPtr cPtr = LibGPINVOKE.Solid_difference(swigCPtr, Solid.getCPtr(other));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null others list is sent as a zero handle rather than rejected here.
  /// </summary>
  public Solid difference_all(SolidList others) {
    IntPtr cPtr = LibGPINVOKE.Solid_difference_all(swigCPtr, SolidList.getCPtr(others));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// radius is sent unchecked, so a zero or negative value is judged only by the native side.
  /// </summary>
  public Solid fillet(EdgeList edges, double radius) {
    IntPtr cPtr = LibGPINVOKE.Solid_fillet(swigCPtr, EdgeList.getCPtr(edges), radius);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Solid chamfer(EdgeList edges, double offset) {
    IntPtr cPtr = LibGPINVOKE.Solid_chamfer(swigCPtr, EdgeList.getCPtr(edges), offset);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Solid thin_shell(double internal_thickness, double external_thickness) {
    IntPtr cPtr = LibGPINVOKE.Solid_thin_shell(swigCPtr, internal_thickness, external_thickness);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the single-solid results, the list wrapper is always created, even if the native
  /// pointer is zero, and it is marked as owning what it points to.
  /// </summary>
  public SolidList separate() {
    SolidList ret = new SolidList(LibGPINVOKE.Solid_separate(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a GeometryList that owns its native list; the direction is passed by handle as given.
  /// </summary>
  public GeometryList project_input_onto(Geometry geometry, Vector direction) {
    GeometryList ret = new GeometryList(LibGPINVOKE.Solid_project_input_onto(swigCPtr, Geometry.getCPtr(geometry), Vector.getCPtr(direction)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
