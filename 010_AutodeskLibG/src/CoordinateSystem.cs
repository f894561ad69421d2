/*
 * Wraps a native coordinate-system object reached through LibGPINVOKE so managed code can build,
 * query, change and combine coordinate systems. Static factories call a native function, turn a
 * zero pointer into null and otherwise wrap the result in a new CoordinateSystem that owns it;
 * instance methods pass swigCPtr to the matching native function. Every native call is followed by
 * a check of LibGPINVOKE.SWIGPendingException, which rethrows any error the native side recorded,
 * so a failure surfaces as a managed exception right after the call that caused it. The base
 * GraphicItem holds its own upcast handle to the same object, and Dispose releases this class's
 * handle before the base one.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class CoordinateSystem : GraphicItem {
  /// <summary>
  /// The base receives the upcast pointer and is always told it owns it, while this class keeps its
  /// own ownership flag in swigCMemOwnDerived, so one native object can be held through two handles
  /// that are released separately.
  /// </summary>
  internal CoordinateSystem(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.CoordinateSystem_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper, which keeps the wrapper from being collected
    // while a native call that uses the handle is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CoordinateSystem obj) {
    // A null wrapper becomes a zero handle, so a native function gets a null pointer instead of
    // this line throwing NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock makes concurrent Dispose calls run one at a time. A second call finds a zero
    // handle, skips the delete and only reaches base.Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so even if the delete throws, a later Dispose
          // cannot delete the same object again.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_CoordinateSystem(swigCPtr);
        }
        // Resetting the handle makes any later method on this wrapper pass a zero pointer rather
        // than a freed one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Derived-level handle to the native object; it is separate from the handle the base class
  /// keeps.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object through
  /// delete_CoordinateSystem.
  /// </summary>
  private bool swigCMemOwnDerived;

  public static CoordinateSystem cast(DSObject arg0) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_cast(DSObject.getCPtr(arg0));
    // A zero result gives null, so callers must test the result before using it. Any other result
    // gets its own owning wrapper, separate from arg0.
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    // The check runs after the wrapper is built. If it throws, the new wrapper is never returned
    // to the caller.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  /// <summary>
  /// Both operands are passed as handles in the order this_cs, other_cs, and a null operand is sent
  /// as a zero pointer. The result is a new owning wrapper.
  /// </summary>
  public static CoordinateSystem pre_multiply_by(CoordinateSystem this_cs, CoordinateSystem other_cs) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_pre_multiply_by(CoordinateSystem.getCPtr(this_cs), CoordinateSystem.getCPtr(other_cs));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  /// <summary>
  /// Same shape as pre_multiply_by, but it calls the native post-multiply entry with the operands
  /// in the same order.
  /// </summary>
  public static CoordinateSystem post_multiply_by(CoordinateSystem this_cs, CoordinateSystem other_cs) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_post_multiply_by(CoordinateSystem.getCPtr(this_cs), CoordinateSystem.getCPtr(other_cs));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  /// <summary>
  /// Each call builds a new owning wrapper, so two results are separate objects even though they
  /// come from the same native call.
  /// </summary>
  public static CoordinateSystem wcs() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_wcs();
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem identity() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_identity();
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_origin(Point origin) {
// The three by_origin overloads each map to a separate native entry; C# overload resolution picks
// the entry from the argument types and count.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_origin__SWIG_0(Point.getCPtr(origin));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_origin(double x, double y, double z) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_origin__SWIG_1(x, y, z);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_origin(double x, double y) {
// The two-argument form sends only x and y; no z value is passed from here.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_origin__SWIG_2(x, y);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_origin_vectors(Point origin, Vector x_axis, Vector y_axis) {
// Variant without a z axis; the four-vector overload below calls a separate native entry.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_origin_vectors__SWIG_0(Point.getCPtr(origin), Vector.getCPtr(x_axis), Vector.getCPtr(y_axis));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_origin_vectors(Point origin, Vector x_axis, Vector y_axis, Vector z_axis) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_origin_vectors__SWIG_1(Point.getCPtr(origin), Vector.getCPtr(x_axis), Vector.getCPtr(y_axis), Vector.getCPtr(z_axis));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_plane(Plane plane) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_plane(Plane.getCPtr(plane));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_cylindrical_coordinates(CoordinateSystem cs, double radius, double thetaDegrees, double height) {
// The base system cs and the three numbers are passed unchanged; the angle's unit comes from the
// native function, not from this wrapper.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_cylindrical_coordinates(CoordinateSystem.getCPtr(cs), radius, thetaDegrees, height);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_spherical_coordinates(CoordinateSystem cs, double radius, double thetaDegrees, double phiDegrees) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_spherical_coordinates(CoordinateSystem.getCPtr(cs), radius, thetaDegrees, phiDegrees);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_rotation_around_axis(Point origin, Vector axis, double angle, bool angle_in_degree) {
// angle_in_degree is forwarded as given; no conversion of angle happens in managed code.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_rotation_around_axis(Point.getCPtr(origin), Vector.getCPtr(axis), angle, angle_in_degree);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public override void transform(SWIGTYPE_p_ASM__transf cs) {
    // Changes this native object in place and returns nothing. cs is passed as its raw handle.
    LibGPINVOKE.CoordinateSystem_transform(swigCPtr, SWIGTYPE_p_ASM__transf.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public virtual void rotate(double angle, Vector axis, bool angle_in_degree) {
    // The six rotate overloads each call a different native entry. The four declared virtual here
    // take an angle first, and two of them take angle_in_degree explicitly.
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_0(swigCPtr, angle, Vector.getCPtr(axis), angle_in_degree);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public virtual void rotate(double angle, Vector axis) {
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_1(swigCPtr, angle, Vector.getCPtr(axis));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public virtual void rotate(double angle, Vector axis, Point origin, bool angle_in_degree) {
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_2(swigCPtr, angle, Vector.getCPtr(axis), Point.getCPtr(origin), angle_in_degree);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public virtual void rotate(double angle, Vector axis, Point origin) {
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_3(swigCPtr, angle, Vector.getCPtr(axis), Point.getCPtr(origin));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Overrides a base rotate signature; degrees is forwarded unchanged along with origin and axis.
  /// </summary>
  public override void rotate(Point origin, Vector axis, double degrees) {
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_4(swigCPtr, Point.getCPtr(origin), Vector.getCPtr(axis), degrees);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public override void rotate(Plane plane, double degrees) {
    LibGPINVOKE.CoordinateSystem_rotate__SWIG_5(swigCPtr, Plane.getCPtr(plane), degrees);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public override TransformableItem scale(double x, double y, double z) {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_scale(swigCPtr, x, y, z);
    // The result is wrapped as a TransformableItem, not a CoordinateSystem, and is null when the
    // native call returns a zero pointer.
    TransformableItem ret = (cPtr == IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public bool is_singular() {
    // Reads a property of the native object without changing it. A pending native error is thrown
    // before the value is returned.
    bool ret = LibGPINVOKE.CoordinateSystem_is_singular(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double determinant() {
    double ret = LibGPINVOKE.CoordinateSystem_determinant(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Point origin() {
    // Unlike the factories, the pointer is wrapped without a zero check, so a Point wrapper that
    // owns the pointer is returned whenever no exception is pending.
    Point ret = new Point(LibGPINVOKE.CoordinateSystem_origin(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Vector x_axis() {
    // The three axis getters follow the same rule as origin(): each returns a new owning Vector
    // wrapper with no zero check.
    Vector ret = new Vector(LibGPINVOKE.CoordinateSystem_x_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Vector y_axis() {
    Vector ret = new Vector(LibGPINVOKE.CoordinateSystem_y_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Vector z_axis() {
    Vector ret = new Vector(LibGPINVOKE.CoordinateSystem_z_axis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double x_scale_factor() {
    double ret = LibGPINVOKE.CoordinateSystem_x_scale_factor(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double y_scale_factor() {
    double ret = LibGPINVOKE.CoordinateSystem_y_scale_factor(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double z_scale_factor() {
    double ret = LibGPINVOKE.CoordinateSystem_z_scale_factor(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Vector scale_factor() {
    // The per-axis scale factors come back together as one owning Vector wrapper.
    Vector ret = new Vector(LibGPINVOKE.CoordinateSystem_scale_factor(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public void set_origin(Point arg0) {
    // The setters change this native object in place, and a null argument is passed on as a zero
    // pointer.
    LibGPINVOKE.CoordinateSystem_set_origin(swigCPtr, Point.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public void set_x_axis(Vector arg0) {
    LibGPINVOKE.CoordinateSystem_set_x_axis(swigCPtr, Vector.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public void set_y_axis(Vector arg0) {
    LibGPINVOKE.CoordinateSystem_set_y_axis(swigCPtr, Vector.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public Plane xy_plane() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_xy_plane(swigCPtr);
    // The three plane getters return null when the native side gives a zero pointer, and otherwise
    // a Plane that owns the result.
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Plane zx_plane() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_zx_plane(swigCPtr);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public Plane yz_plane() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_yz_plane(swigCPtr);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public void set_z_axis(Vector arg0) {
    LibGPINVOKE.CoordinateSystem_set_z_axis(swigCPtr, Vector.getCPtr(arg0));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }


  public bool is_scaled_ortho() {
    bool ret = LibGPINVOKE.CoordinateSystem_is_scaled_ortho(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public bool is_uniscaled_ortho() {
    bool ret = LibGPINVOKE.CoordinateSystem_is_uniscaled_ortho(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public bool is_equal_to(CoordinateSystem other) {
    // A null other is passed as a zero pointer; the comparison itself runs on the native side.
    bool ret = LibGPINVOKE.CoordinateSystem_is_equal_to(swigCPtr, CoordinateSystem.getCPtr(other));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public CoordinateSystem inverse() {
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_inverse(swigCPtr);
    // Returns a new object and leaves this one as it is. A zero pointer from the native side gives
    // null.
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public CoordinateSystem mirror(Plane planePtr) {
// Like inverse(), the result is a separate owning wrapper, or null on a zero pointer.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_mirror(swigCPtr, Plane.getCPtr(planePtr));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public SWIGTYPE_p_ASM__transf asm_transform() {
// The ownership flag is false, so disposing the returned wrapper does not delete the native
// transform it points to.
SWIGTYPE_p_ASM__transf ret = new SWIGTYPE_p_ASM__transf(LibGPINVOKE.CoordinateSystem_asm_transform(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static CoordinateSystem by_matrix(DoubleList matrix) {
// The DoubleList is passed as a handle, and a null list is sent as a zero pointer. A zero result
// gives null.
IntPtr cPtr = LibGPINVOKE.CoordinateSystem_by_matrix(DoubleList.getCPtr(matrix));
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
