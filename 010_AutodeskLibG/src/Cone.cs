/*
 * Wraps a native cone, a kind of Solid, using the same handle scheme as the other geometry
 * wrappers: the Solid base holds an upcast pointer with ownership, and Cone keeps its own pointer
 * with ownership taken from the constructor argument. Static factories build the native cone from
 * two points or from a coordinate system plus a length, with one radius or a start and end radius,
 * and return null when the native side yields a zero pointer. Instance queries read radii, height,
 * endpoints and axis vectors back, and every call checks for a pending native exception before
 * returning.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Cone : Solid {
  /// <summary>
  /// Pointer to the native cone, distinct from the upcast pointer passed to Solid.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of the cone pointer only; the base tracks ownership of its own handle separately.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives a pointer converted by Cone_SWIGSmartPtrUpcast rather than the raw cone
  /// pointer.
  /// </summary>
  internal Cone(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Cone_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  internal static HandleRef getCPtr(Cone obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  /// <summary>
  /// Frees the cone handle first, then defers to Solid for the base handle, all inside one lock so
  /// the two releases are not interleaved with another Dispose on the same object.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock (this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Cone(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A zero pointer from the native cast gives null, so callers must test the result before use.
  /// </summary>
  public static Cone cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Cone_cast(Geometry.getCPtr(arg0));
    Cone ret = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes only a start radius; the end radius is left to the native call.
  /// </summary>
  public static Cone by_points_radius(Point start_point, Point end_point, double start_radius) {
    IntPtr cPtr = LibGPINVOKE.Cone_by_points_radius(Point.getCPtr(start_point), Point.getCPtr(end_point), start_radius);
    Cone ret = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Cone by_points_radii(Point start_point, Point end_point, double start_radius, double end_radius) {
    IntPtr cPtr = LibGPINVOKE.Cone_by_points_radii(Point.getCPtr(start_point), Point.getCPtr(end_point), start_radius, end_radius);
    Cone ret = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The length argument is what the native call names height.
  /// </summary>
  public static Cone by_coordinate_system_height_radius(CoordinateSystem cs, double length, double radius) {
    IntPtr cPtr = LibGPINVOKE.Cone_by_coordinate_system_height_radius(CoordinateSystem.getCPtr(cs), length, radius);
    Cone ret = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Cone by_coordinate_system_height_radii(CoordinateSystem cs, double length, double start_radius, double end_radius) {
    IntPtr cPtr = LibGPINVOKE.Cone_by_coordinate_system_height_radii(CoordinateSystem.getCPtr(cs), length, start_radius, end_radius);
    Cone ret = (cPtr == IntPtr.Zero) ? null : new Cone(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double start_radius() {
    double ret = LibGPINVOKE.Cone_start_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double end_radius() {
    double ret = LibGPINVOKE.Cone_end_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Value computed natively; the wrapper adds no division or zero-radius handling of its own.
  /// </summary>
  public double radius_ratio() {
    double ret = LibGPINVOKE.Cone_radius_ratio(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double height() {
    double ret = LibGPINVOKE.Cone_height(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declared without override, so calls through a Solid reference do not reach this method; the
  /// result is wrapped without a zero-pointer check.
  /// </summary>
  public Point start_point() {
    Point ret = new Point(LibGPINVOKE.Cone_start_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point end_point() {
    Point ret = new Point(LibGPINVOKE.Cone_end_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector axis() {
    Vector ret = new Vector(LibGPINVOKE.Cone_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned Vector owns its native object and is built even if the pointer is zero.
  /// </summary>
  public Vector start_radius_vector() {
    Vector ret = new Vector(LibGPINVOKE.Cone_start_radius_vector(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
