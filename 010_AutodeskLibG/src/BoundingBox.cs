/*
 * Wraps a native bounding box derived from GraphicItem. It can be built from geometry, corner
 * points or a coordinate system, tested for containment and intersection, and converted into other
 * geometry. Each call passes the handles of its arguments to LibGPINVOKE and afterwards throws any
 * pending native exception. Most results returned as pointers become new owned wrappers, or null
 * when the pointer is zero. The derived handle and the base handle are tracked separately and
 * released in Dispose, derived first.
 */
namespace Autodesk.LibG {



using System;
using System.Runtime.InteropServices;

public class BoundingBox : GraphicItem {
  /// <summary>
  /// Handle typed as this derived class, kept apart from the base class's own handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of the derived handle only; the base class tracks its own.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives an upcast pointer and is always told it owns it; cMemoryOwn governs only the
  /// derived handle.
  /// </summary>
  internal BoundingBox(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.BoundingBox_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// new hides the base getCPtr, so arguments typed as BoundingBox pass the derived handle.
  /// </summary>
  internal static new HandleRef getCPtr(BoundingBox obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The derived handle is deleted and zeroed first, then base cleanup runs inside the same lock.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_BoundingBox(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs whether or not the derived handle was already zero, so the base handle is always
      // handed to base cleanup.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Overloads choose the native entry by argument type: a single Geometry or a GeometryList.
  /// </summary>
  public static BoundingBox by_geometry(Geometry geom) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_geometry__SWIG_0(Geometry.getCPtr(geom));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static BoundingBox by_geometry(GeometryList geometries) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_geometry__SWIG_1(GeometryList.getCPtr(geometries));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The box is taken relative to orientation instead of the default axes; both overloads share
  /// this rule.
  /// </summary>
  public static BoundingBox by_geometry_coordinate_system(Geometry geom, CoordinateSystem orientation) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_geometry_coordinate_system__SWIG_0(Geometry.getCPtr(geom), CoordinateSystem.getCPtr(orientation));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static BoundingBox by_geometry_coordinate_system(GeometryList geometries, CoordinateSystem orientation) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_geometry_coordinate_system__SWIG_1(GeometryList.getCPtr(geometries), CoordinateSystem.getCPtr(orientation));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static BoundingBox by_corners(Point min, Point max) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_corners(Point.getCPtr(min), Point.getCPtr(max));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static BoundingBox by_corners_coordinate_system(Point min, Point max, CoordinateSystem cs) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_corners_coordinate_system(Point.getCPtr(min), Point.getCPtr(max), CoordinateSystem.getCPtr(cs));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static BoundingBox by_minimum_volume(GeometryList geometries) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_by_minimum_volume(GeometryList.getCPtr(geometries));
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null test_point is passed as a zero handle.
  /// </summary>
  public bool contains(Point test_point) {
    bool ret = LibGPINVOKE.BoundingBox_contains(swigCPtr, Point.getCPtr(test_point));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool intersects(BoundingBox other_bbox) {
    bool ret = LibGPINVOKE.BoundingBox_intersects(swigCPtr, BoundingBox.getCPtr(other_bbox));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public BoundingBox intersection(BoundingBox other_bbox) {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_intersection(swigCPtr, BoundingBox.getCPtr(other_bbox));
    // A zero pointer from native yields null rather than an empty wrapper.
    BoundingBox ret = (cPtr == IntPtr.Zero) ? null : new BoundingBox(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point min_point() {
    // Unlike the other pointer results, this is wrapped without a zero check. A zero pointer
    // therefore gives a Point around a zero handle, not null.
    Point ret = new Point(LibGPINVOKE.BoundingBox_min_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point max_point() {
    Point ret = new Point(LibGPINVOKE.BoundingBox_max_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_empty() {
    bool ret = LibGPINVOKE.BoundingBox_is_empty(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_oriented() {
    bool ret = LibGPINVOKE.BoundingBox_is_oriented(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Cuboid to_cuboid() {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_to_cuboid(swigCPtr);
    // The returned geometry is owned by the new wrapper and deleted on its Dispose.
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolySurface to_poly_surface() {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_to_poly_surface(swigCPtr);
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides the base query with this box's own native entry; a zero pointer yields null.
  /// </summary>
  public override CoordinateSystem context_coordinate_system() {
    IntPtr cPtr = LibGPINVOKE.BoundingBox_context_coordinate_system(swigCPtr);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
