/*
 * Wraps a native surface object so managed code can use it as the Surface class. Each method
 * passes its handle and arguments to a matching LibGPINVOKE entry point, then wraps the returned
 * native pointer in a new managed object created with ownership true. Static factories build
 * surfaces from curves, curve lists, points or other surfaces. Instance methods query or derive
 * geometry from the pointer held in swigCPtr. Every call checks LibGPINVOKE.SWIGPendingException
 * after the native call and rethrows whatever the native side recorded, so native errors reach
 * callers as managed exceptions. Dispose releases the surface's own pointer first and then hands
 * off to the Topology base for its handle.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Surface : Topology {
  /// <summary>
  /// Native pointer for this object viewed as a Surface; the base keeps the separately upcast
  /// pointer. It becomes zero after Dispose, and instance methods pass it as is, so a disposed
  /// surface sends a zero handle into the native call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for calling delete_Surface. It starts from the
  /// constructor's cMemoryOwn argument and is cleared on the first delete.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the pointer converted by Surface_SWIGSmartPtrUpcast together with an
  /// ownership flag of true. cMemoryOwn governs only this class's delete_Surface, so passing false
  /// stops that delete but does not change what the base is told.
  /// </summary>
  internal Surface(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Surface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null Surface maps to a zero handle, which is how a null argument reaches the native
  /// functions. For example, get_isoline(null, 0, 0.5) passes IntPtr.Zero as the surface.
  /// </summary>
  internal new static HandleRef getCPtr(Surface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock plus the zero check make a repeated Dispose harmless for this class. The first call
  /// deletes if owned and zeroes the handle; later calls go straight to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          // The flag is cleared before the delete so no later path can delete the same native
          // object a second time.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Surface(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the memory, so a non-owning
        // wrapper also stops referring to the native object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs in every case, even when the handle was already zero, so the base always gets its own
      // Dispose call and does so after the derived pointer is released.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// A zero pointer from Surface_cast becomes null rather than an exception, so callers must test
  /// the result. A non-zero pointer is wrapped as an owning Surface.
  /// </summary>
  public static Surface cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Surface_cast(Geometry.getCPtr(arg0));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    // The pending-exception check comes after wrapping. When the native call recorded an error,
    // the exception is thrown and any wrapper just built is never returned.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This closed-curve overload and the CurveList overload below call different native entry
  /// points. C# overload resolution on the argument type decides which one runs.
  /// </summary>
  public static Surface by_patch(Curve closed_curve) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_patch__SWIG_0(Curve.getCPtr(closed_curve));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_patch(CurveList curves) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_patch__SWIG_1(CurveList.getCPtr(curves));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// start_angle and sweep_angle are forwarded unchanged; no unit conversion or range check happens
  /// on the managed side.
  /// </summary>
  public static Surface by_revolve(Curve profile, Point origin, Vector axis, double start_angle, double sweep_angle) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_revolve(Curve.getCPtr(profile), Point.getCPtr(origin), Vector.getCPtr(axis), start_angle, sweep_angle);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// by_loft has three overloads: sections alone, sections plus one guide curve, and sections plus
  /// a list of guides. Each maps to its own numbered native function, so adding an overload needs a
  /// matching entry point.
  /// </summary>
  public static Surface by_loft(CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_loft__SWIG_0(CurveList.getCPtr(cross_sections));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The CurveList and LineList overloads of by_ruled_loft differ only in the list type whose
  /// handle is marshalled.
  /// </summary>
  public static Surface by_ruled_loft(CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_ruled_loft__SWIG_0(CurveList.getCPtr(cross_sections));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_ruled_loft(LineList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_ruled_loft__SWIG_1(LineList.getCPtr(cross_sections));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// verts crosses as a PointList handle, and a null list becomes a zero handle. No validation of
  /// count or order is done here.
  /// </summary>
  public static Surface by_perimeter_points(PointList verts) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_perimeter_points(PointList.getCPtr(verts));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_loft(CurveList cross_sections, Curve guide_curve) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_loft__SWIG_1(CurveList.getCPtr(cross_sections), Curve.getCPtr(guide_curve));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_loft(CurveList cross_sections, CurveList guide_curves) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_loft__SWIG_2(CurveList.getCPtr(cross_sections), CurveList.getCPtr(guide_curves));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_sweep(Curve cross_section, Curve path, bool cut_face_off) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_sweep(Curve.getCPtr(cross_section), Curve.getCPtr(path), cut_face_off);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// by_sweep_1_rail takes the rail before the sections, while by_sweep_2_rails takes both rails
  /// before the sections. Argument order matches each native signature one to one.
  /// </summary>
  public static Surface by_sweep_1_rail(Curve rail, CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_sweep_1_rail(Curve.getCPtr(rail), CurveList.getCPtr(cross_sections));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_sweep_2_rails(Curve rail_1, Curve rail_2, CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_sweep_2_rails__SWIG_0(Curve.getCPtr(rail_1), Curve.getCPtr(rail_2), CurveList.getCPtr(cross_sections));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Surface by_sweep_2_rails(Curve rail_1, Curve rail_2, Curve cross_section) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_sweep_2_rails__SWIG_1(Curve.getCPtr(rail_1), Curve.getCPtr(rail_2), Curve.getCPtr(cross_section));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// by_union folds the whole list into a single Surface, or returns null when the native call
  /// gives back a zero pointer.
  /// </summary>
  public static Surface by_union(SurfaceList surfs) {
    IntPtr cPtr = LibGPINVOKE.Surface_by_union(SurfaceList.getCPtr(surfs));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// get_isoline is static, so the surface goes through getCPtr and may be null. direction is
  /// handed to the native code with no range check here.
  /// </summary>
  public static Curve get_isoline(Surface surface, int direction, double parameter) {
    IntPtr cPtr = LibGPINVOKE.Surface_get_isoline(Surface.getCPtr(surface), direction, parameter);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /* Model Operations */
  public virtual Solid extrude(double dist) {
    // Instance methods pass swigCPtr directly rather than getCPtr(this); this holds for every
    // instance method below. The result is an owning Solid, or null on a zero pointer.
    IntPtr cPtr = LibGPINVOKE.Surface_extrude__SWIG_0(swigCPtr, dist);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload adds a direction vector; the single-argument form leaves the direction entirely
  /// to the native function.
  /// </summary>
  public virtual Solid extrude(double dist, Vector vec) {
    IntPtr cPtr = LibGPINVOKE.Surface_extrude__SWIG_1(swigCPtr, dist, Vector.getCPtr(vec));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The two thicken overloads call separate native functions, so the one-argument form's behaviour
  /// is set natively, not by a default written here.
  /// </summary>
  public virtual Solid thicken(double thickness, bool both_sides) {
    IntPtr cPtr = LibGPINVOKE.Surface_thicken__SWIG_0(swigCPtr, thickness, both_sides);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid thicken(double thickness) {
    IntPtr cPtr = LibGPINVOKE.Surface_thicken__SWIG_1(swigCPtr, thickness);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface offset(double distance) {
    // offset yields a new owning wrapper, and the receiver keeps its own handle.
    IntPtr cPtr = LibGPINVOKE.Surface_offset(swigCPtr, distance);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Point point_at_parameter(double u, double v) {
    // Unlike the pointer-returning methods above, this one wraps the native result without a zero
    // check. It therefore always returns a Point object, even if the native call returned a zero
    // pointer. The Vector queries that follow behave the same way.
    Point ret = new Point(LibGPINVOKE.Surface_point_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector normal_at_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.Surface_normal_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector tangent_at_u_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.Surface_tangent_at_u_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector tangent_at_v_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.Surface_tangent_at_v_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CoordinateSystem coordinate_system_at_parameter(double u, double v) {
    // This method does check for zero and may return null, unlike the Point and Vector queries
    // around it.
    IntPtr cPtr = LibGPINVOKE.Surface_coordinate_system_at_parameter(swigCPtr, u, v);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double gaussian_curvature_at_parameter(double u, double v) {
    // A plain double comes back, so there is no wrapper to own, and the exception check is the
    // only step after the call.
    double ret = LibGPINVOKE.Surface_gaussian_curvature_at_parameter(swigCPtr, u, v);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DoubleList principal_curvatures_at_parameter(double u, double v) {
    // The returned DoubleList owns its native list, and its length is whatever the native side
    // fills in.
    DoubleList ret = new DoubleList(LibGPINVOKE.Surface_principal_curvatures_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectorPtrList principal_directions_at_parameter(double u, double v) {
    VectorPtrList ret = new VectorPtrList(LibGPINVOKE.Surface_principal_directions_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual VectorPtrList derivatives_at_parameter(double u, double v) {
    // Like principal_directions_at_parameter, this returns an owning VectorPtrList built without a
    // zero check, so the list object is never null.
    VectorPtrList ret = new VectorPtrList(LibGPINVOKE.Surface_derivatives_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CurveList perimeter_curves() {
    CurveList ret = new CurveList(LibGPINVOKE.Surface_perimeter_curves(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface flip_normal_direction() {
    // Returns a new Surface wrapper instead of altering this object's handle, so the receiver and
    // the result are disposed independently.
    IntPtr cPtr = LibGPINVOKE.Surface_flip_normal_direction(swigCPtr);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CoordinateSystem curvature_at_parameter(double u, double v) {
    // Returns a CoordinateSystem rather than a number, and it may be null when the native pointer
    // is zero.
    IntPtr cPtr = LibGPINVOKE.Surface_curvature_at_parameter(swigCPtr, u, v);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector normal_at_point(Point arg0) {
    Vector ret = new Vector(LibGPINVOKE.Surface_normal_at_point(swigCPtr, Point.getCPtr(arg0)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual UV uv_parameter_at_point(Point arg0) {
      // Wraps the UV result without a zero check, so the returned object is never null.
      UV ret = new UV(LibGPINVOKE.Surface_uv_parameter_at_point(swigCPtr, Point.getCPtr(arg0)), true);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
  }

  public virtual double area() {
    double ret = LibGPINVOKE.Surface_area(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double perimeter() {
    double ret = LibGPINVOKE.Surface_perimeter(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool closed() {
    // closed is not virtual, unlike closed_in_u and closed_in_v, so a subclass cannot override it;
    // it reports only what Surface_closed returns.
    bool ret = LibGPINVOKE.Surface_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool closed_in_u() {
    bool ret = LibGPINVOKE.Surface_closed_in_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool closed_in_v() {
    bool ret = LibGPINVOKE.Surface_closed_in_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double asm_u_range_low() {
    // Each of the four asm range methods is a separate native call, so reading the whole u and v
    // domain takes four calls and four exception checks.
    double ret = LibGPINVOKE.Surface_asm_u_range_low(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double asm_u_range_high() {
    double ret = LibGPINVOKE.Surface_asm_u_range_high(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double asm_v_range_low() {
    double ret = LibGPINVOKE.Surface_asm_v_range_low(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double asm_v_range_high() {
    double ret = LibGPINVOKE.Surface_asm_v_range_high(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BSplineSurface to_nurbs_surface(double tolerance, bool limitSurface) {
    // The three to_nurbs_surface overloads drop trailing arguments one at a time and call distinct
    // native functions, so any default for tolerance or limitSurface lives on the native side.
    IntPtr cPtr = LibGPINVOKE.Surface_to_nurbs_surface__SWIG_0(swigCPtr, tolerance, limitSurface);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BSplineSurface to_nurbs_surface(double tolerance) {
    IntPtr cPtr = LibGPINVOKE.Surface_to_nurbs_surface__SWIG_1(swigCPtr, tolerance);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual BSplineSurface to_nurbs_surface() {
    IntPtr cPtr = LibGPINVOKE.Surface_to_nurbs_surface__SWIG_2(swigCPtr);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual SurfaceList subtract_from(Geometry tool) {
    // The SurfaceList wrapper is built without a zero check, so the caller always receives a list
    // object.
    SurfaceList ret = new SurfaceList(LibGPINVOKE.Surface_subtract_from(swigCPtr, Geometry.getCPtr(tool)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PolySurface join(SurfaceList surfs) {
    // surfs passes as a handle, with null becoming zero. The result is a PolySurface, or null when
    // the native pointer is zero.
    IntPtr cPtr = LibGPINVOKE.Surface_join(swigCPtr, SurfaceList.getCPtr(surfs));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface trim_with_edge_loops(PolyCurveList polyCurve, double tolerance) {
    // The overload without tolerance calls a separate native function, so its tolerance is not
    // chosen in this class.
    IntPtr cPtr = LibGPINVOKE.Surface_trim_with_edge_loops__SWIG_0(swigCPtr, PolyCurveList.getCPtr(polyCurve), tolerance);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface trim_with_edge_loops(PolyCurveList polyCurve) {
    IntPtr cPtr = LibGPINVOKE.Surface_trim_with_edge_loops__SWIG_1(swigCPtr, PolyCurveList.getCPtr(polyCurve));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual GeometryList project_input_onto(Geometry other, Vector direction) {
    // The GeometryList is wrapped without a zero check and owns its native list.
    GeometryList ret = new GeometryList(LibGPINVOKE.Surface_project_input_onto(swigCPtr, Geometry.getCPtr(other), Vector.getCPtr(direction)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint num_faces() {
    // The face count comes back as an unsigned integer with no wrapper involved.
    uint ret = LibGPINVOKE.Surface_num_faces(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Surface difference_all(SurfaceList others) {
    // difference_all is not virtual. It subtracts the whole list in one native call and returns
    // one Surface, or null on a zero pointer.
    IntPtr cPtr = LibGPINVOKE.Surface_difference_all(swigCPtr, SurfaceList.getCPtr(others));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);

    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
