/*
 * Wraps a native curve object for .NET callers: each method passes this object's native handle,
 * plus the handles of any wrapper arguments, to a matching LibGPINVOKE entry point and wraps
 * whatever pointer or value comes back. Geometry results are wrapped with ownership set, so each
 * new wrapper answers for its own native object, and several result kinds map a zero pointer to
 * null. After every native call the shared LibGPINVOKE.SWIGPendingException state is checked, and
 * any pending exception is thrown before the result is returned. Dispose releases the native curve
 * under a lock and then passes control to the Geometry base, which holds its own upcast handle.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Curve keeps two native handles. The one passed to the constructor is used for every Curve_*
/// call. The upcast one is handed to Geometry and is held by the base class.
/// </summary>
public class Curve : Geometry {
  /// <summary>
  /// Native pointer used for every call in this class. It becomes IntPtr.Zero after Dispose, so
  /// later instance calls pass a zero handle to native code. Wrapping it in a HandleRef whose
  /// wrapper is this keeps the object from being collected while a platform-invoke call using it is
  /// running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must call delete_Curve on the pointer. Every wrapper built from a
  /// native result in this class passes true.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership fixed at true, while this class's
  /// ownership follows cMemoryOwn. The two handles are released separately: delete_Curve here, and
  /// the base's own Dispose for the upcast one.
  /// </summary>
  internal Curve(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Curve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets static methods and other wrappers pass a Curve to native code. A null Curve maps to a
  /// HandleRef with no wrapper and IntPtr.Zero, so, for example, reverse(null) sends a zero pointer
  /// to Curve_reverse rather than throwing in C#.
  /// </summary>
  internal static HandleRef getCPtr(Curve obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Trace of two calls. On a wrapper with a live pointer and ownership true, the first call clears
  /// the flag, calls delete_Curve, zeroes the handle and disposes the base. A second call finds the
  /// zero handle, skips both steps and only reaches base.Dispose again.
  /// </summary>
  protected override void Dispose(bool disposing) {
    // Locking on the instance serializes concurrent Dispose calls on the same object, so the
    // handle test and the delete cannot interleave between threads.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before delete_Curve runs. A second pass through this block while
          // the handle is still set, even on the same thread, therefore cannot delete the same
          // pointer again.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Curve(swigCPtr);
        }
        // Zeroed whether or not this wrapper owned the pointer, so a non-owning wrapper also stops
        // referring to the native object.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every call, including calls where this class had nothing left to release, so the
      // base Dispose always executes.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Passes any Geometry, through Geometry.getCPtr, to Curve_cast. A zero result becomes null, so
  /// callers must test the result instead of expecting an exception.
  /// </summary>
  public static Curve cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Curve_cast(Geometry.getCPtr(arg0));
    // This null-or-wrap pattern recurs in every method returning a single Curve, Plane,
    // CoordinateSystem, Surface, Solid, PolyCurve or BSplineCurve. IntPtr.Zero gives null, and any
    // other pointer gets an owning wrapper.
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    // The pending-exception check comes after the wrapper is built. When the native side has
    // recorded an error, the exception from Retrieve replaces the return value, so the caller
    // never receives ret.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This static method uses Curve_reverse, while the instance method reversed calls the separate
  /// Curve_reversed entry point.
  /// </summary>
  public static Curve reverse(Curve ptr) {
    IntPtr cPtr = LibGPINVOKE.Curve_reverse(Curve.getCPtr(ptr));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The four by_blend_between_curves overloads each call their own numbered native entry point.
  /// The shorter ones send fewer arguments, and no value for the omitted flags is supplied from C#.
  /// </summary>
  public static Curve by_blend_between_curves(Curve curve1, Curve curve2, bool endOrStart1, bool endOrStart2, bool isG2Continuous) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_blend_between_curves__SWIG_0(Curve.getCPtr(curve1), Curve.getCPtr(curve2), endOrStart1, endOrStart2, isG2Continuous);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Curve by_blend_between_curves(Curve curve1, Curve curve2, bool endOrStart1, bool endOrStart2) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_blend_between_curves__SWIG_1(Curve.getCPtr(curve1), Curve.getCPtr(curve2), endOrStart1, endOrStart2);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Curve by_blend_between_curves(Curve curve1, Curve curve2, bool endOrStart1) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_blend_between_curves__SWIG_2(Curve.getCPtr(curve1), Curve.getCPtr(curve2), endOrStart1);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both curves go through getCPtr, so a null curve reaches native code as a zero pointer.
  /// </summary>
  public static Curve by_blend_between_curves(Curve curve1, Curve curve2) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_blend_between_curves__SWIG_3(Curve.getCPtr(curve1), Curve.getCPtr(curve2));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The two overloads differ only in how start and end are wrapped, as DoublePair or as UV, and
  /// each reaches its own native entry point.
  /// </summary>
  public static Curve by_parameter_line_on_surface(Surface surface, DoublePair start, DoublePair end) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_parameter_line_on_surface__SWIG_0(Surface.getCPtr(surface), DoublePair.getCPtr(start), DoublePair.getCPtr(end));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Curve by_parameter_line_on_surface(Surface surface, UV start, UV end) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_parameter_line_on_surface__SWIG_1(Surface.getCPtr(surface), UV.getCPtr(start), UV.getCPtr(end));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// direction and parameter are passed unchanged as an int and a double, with no range check in
  /// C#.
  /// </summary>
  public static Curve by_iso_curve_on_surface(Surface surface, int direction, double parameter) {
    IntPtr cPtr = LibGPINVOKE.Curve_by_iso_curve_on_surface(Surface.getCPtr(surface), direction, parameter);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance methods like this one send swigCPtr, which is zero once the curve is disposed, and
  /// convert the argument through its own getCPtr.
  /// </summary>
  public virtual Curve pull_onto_plane(Plane plane) {
    IntPtr cPtr = LibGPINVOKE.Curve_pull_onto_plane(swigCPtr, Plane.getCPtr(plane));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve pull_onto_surface(Surface surface) {
    IntPtr cPtr = LibGPINVOKE.Curve_pull_onto_surface(swigCPtr, Surface.getCPtr(surface));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// List results are wrapped straight into an owning CurveList with no zero test. Methods
  /// returning CurveList, PointPtrList or GeometryList therefore never return null themselves.
  /// </summary>
  public virtual CurveList approximate_with_arc_and_line_segments() {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_approximate_with_arc_and_line_segments(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Scalar results come back as plain doubles or bools, so nothing is wrapped or owned. The
  /// pending-exception check still runs before returning.
  /// </summary>
  public virtual double length() {
    double ret = LibGPINVOKE.Curve_length(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// start and end are forwarded as given; their order and range are not checked here.
  /// </summary>
  public virtual double segment_length_between_parameters(double start, double end) {
    double ret = LibGPINVOKE.Curve_segment_length_between_parameters(swigCPtr, start, end);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// divisions is forwarded as an int without validation, so zero or negative counts are left to
  /// the native call.
  /// </summary>
  public virtual CurveList divide_equally(int divisions) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_divide_equally(swigCPtr, divisions), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PointPtrList points_at_equal_segment_length(int divisions) {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Curve_points_at_equal_segment_length(swigCPtr, divisions), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like divide_equally, this takes an int named divisions and hands it to
  /// Curve_divide_by_distance unchanged.
  /// </summary>
  public virtual CurveList divide_by_distance(int divisions) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_divide_by_distance(swigCPtr, divisions), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PointPtrList points_at_equal_chord_length(int divisions) {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Curve_points_at_equal_chord_length(swigCPtr, divisions), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// length and parameterLocation are passed in that order. divide_by_distance_from_parameter below
  /// uses the same order, with distance first.
  /// </summary>
  public virtual CurveList divide_by_length_from_parameter(double length, double parameterLocation) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_divide_by_length_from_parameter(swigCPtr, length, parameterLocation), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Point arguments are converted with Point.getCPtr, so a null point reaches native code as a
  /// zero pointer.
  /// </summary>
  public virtual PointPtrList points_at_segment_length_from_point(Point pointLocation, double length) {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Curve_points_at_segment_length_from_point(swigCPtr, Point.getCPtr(pointLocation), length), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CurveList divide_by_distance_from_parameter(double distance, double parameterLocation) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_divide_by_distance_from_parameter(swigCPtr, distance, parameterLocation), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PointPtrList points_at_chord_length_from_point(Point pointLocation, double distance) {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.Curve_points_at_chord_length_from_point(swigCPtr, Point.getCPtr(pointLocation), distance), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// direction is a bool passed through unchanged. point_at_chord_length takes the same three
  /// arguments in the same order.
  /// </summary>
  public virtual double parameter_at_chord_length(double chord_length, double param, bool direction) {
    double ret = LibGPINVOKE.Curve_parameter_at_chord_length(swigCPtr, chord_length, param, direction);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike most members, split_by_points and both simplify overloads are not virtual, so
  /// subclasses cannot override them.
  /// </summary>
  public CurveList split_by_points(PointPtrList points) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_split_by_points(swigCPtr, PointPtrList.getCPtr(points)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides the Geometry split, so a Curve held as a Geometry still calls Curve_split. The
  /// result is an owning GeometryList.
  /// </summary>
  public override GeometryList split(Geometry tool) {
    GeometryList ret = new GeometryList(LibGPINVOKE.Curve_split(swigCPtr, Geometry.getCPtr(tool)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// pick_point is converted with Point.getCPtr. extend_start and extend_end below take only the
  /// length.
  /// </summary>
  public virtual Curve extend(double length, Point pick_point) {
    IntPtr cPtr = LibGPINVOKE.Curve_extend(swigCPtr, length, Point.getCPtr(pick_point));
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve extend_start(double length) {
    IntPtr cPtr = LibGPINVOKE.Curve_extend_start(swigCPtr, length);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve extend_end(double length) {
    IntPtr cPtr = LibGPINVOKE.Curve_extend_end(swigCPtr, length);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Point results are wrapped with new Point directly, without the zero test used for Plane and
  /// CoordinateSystem, so this method never returns null.
  /// </summary>
  public virtual Point point_at_parameter(double param) {
    Point ret = new Point(LibGPINVOKE.Curve_point_at_parameter(swigCPtr, param), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Plane results use the null-or-wrap pattern, unlike the Point and Vector results around them.
  /// </summary>
  public virtual Plane plane_at_parameter(double param) {
    IntPtr cPtr = LibGPINVOKE.Curve_plane_at_parameter(swigCPtr, param);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CoordinateSystem coordinate_system_at_parameter(double p) {
    IntPtr cPtr = LibGPINVOKE.Curve_coordinate_system_at_parameter(swigCPtr, p);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Point point_at_segment_length(double d) {
    Point ret = new Point(LibGPINVOKE.Curve_point_at_segment_length(swigCPtr, d), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Point point_at_chord_length(double chord_length, double param, bool direction) {
    Point ret = new Point(LibGPINVOKE.Curve_point_at_chord_length(swigCPtr, chord_length, param, direction), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Plane plane_at_segment_length(double d) {
    IntPtr cPtr = LibGPINVOKE.Curve_plane_at_segment_length(swigCPtr, d);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CoordinateSystem coordinate_system_at_segment_length(double d) {
    IntPtr cPtr = LibGPINVOKE.Curve_coordinate_system_at_segment_length(swigCPtr, d);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// segment_length_at_parameter and parameter_at_segment_length call separate native entry points;
  /// nothing in C# ties one to the other.
  /// </summary>
  public virtual double segment_length_at_parameter(double p) {
    double ret = LibGPINVOKE.Curve_segment_length_at_parameter(swigCPtr, p);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double parameter_at_segment_length(double d) {
    double ret = LibGPINVOKE.Curve_parameter_at_segment_length(swigCPtr, d);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null point is sent as a zero handle through Point.getCPtr, and the native result is returned
  /// as a plain double.
  /// </summary>
  public virtual double parameter_at_point(Point p) {
    double ret = LibGPINVOKE.Curve_parameter_at_point(swigCPtr, Point.getCPtr(p));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Vector results are wrapped directly with ownership set and no zero test, like Point results.
  /// </summary>
  public virtual Vector tangent_at_parameter(double p) {
    Vector ret = new Vector(LibGPINVOKE.Curve_tangent_at_parameter(swigCPtr, p), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload calls the first numbered native entry point with only the parameter. The next
  /// overload adds the side flag and calls the second entry point.
  /// </summary>
  public virtual Vector normal_at_parameter(double p) {
    Vector ret = new Vector(LibGPINVOKE.Curve_normal_at_parameter__SWIG_0(swigCPtr, p), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector normal_at_parameter(double p, bool side) {
    Vector ret = new Vector(LibGPINVOKE.Curve_normal_at_parameter__SWIG_1(swigCPtr, p, side), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// CoordinateSystem results use the null-or-wrap pattern, so a zero native pointer yields null.
  /// </summary>
  public virtual CoordinateSystem horizontal_frame_at_parameter(double p) {
    IntPtr cPtr = LibGPINVOKE.Curve_horizontal_frame_at_parameter(swigCPtr, p);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The bool comes straight from the native call, and the pending-exception check runs before it
  /// is returned.
  /// </summary>
  public virtual bool is_closed() {
    bool ret = LibGPINVOKE.Curve_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// asm_range_low and asm_range_high are separate native calls from start_parameter and
  /// end_parameter below; this class does not relate their values.
  /// </summary>
  public virtual double asm_range_low() {
    double ret = LibGPINVOKE.Curve_asm_range_low(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double asm_range_high() {
    double ret = LibGPINVOKE.Curve_asm_range_high(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool is_planar() {
    bool ret = LibGPINVOKE.Curve_is_planar(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new owning wrapper from Curve_reversed; this wrapper's own handle is left unchanged.
  /// </summary>
  public virtual Curve reversed() {
    IntPtr cPtr = LibGPINVOKE.Curve_reversed(swigCPtr);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Point start_point() {
    Point ret = new Point(LibGPINVOKE.Curve_start_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Point end_point() {
    Point ret = new Point(LibGPINVOKE.Curve_end_point(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double start_parameter() {
    double ret = LibGPINVOKE.Curve_start_parameter(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double end_parameter() {
    double ret = LibGPINVOKE.Curve_end_parameter(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A non-zero result is wrapped as a BSplineCurve, and a zero pointer gives null.
  /// </summary>
  public virtual BSplineCurve to_nurbs_curve() {
    IntPtr cPtr = LibGPINVOKE.Curve_to_nurbs_curve(swigCPtr);
    BSplineCurve ret = (cPtr == IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Vector normal() {
    Vector ret = new Vector(LibGPINVOKE.Curve_normal(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls Curve_offset_deprecate with one distance and returns a single Curve or null. offset
  /// below instead takes a normal vector as well and returns a CurveList.
  /// </summary>
  public virtual Curve offset_deprecate(double dist) {
    IntPtr cPtr = LibGPINVOKE.Curve_offset_deprecate(swigCPtr, dist);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each trim method returns a new owning Curve, or null when the native call gives a zero
  /// pointer.
  /// </summary>
  public virtual Curve trim_by_start_parameter(double param) {
    IntPtr cPtr = LibGPINVOKE.Curve_trim_by_start_parameter(swigCPtr, param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve trim_by_end_parameter(double param) {
    IntPtr cPtr = LibGPINVOKE.Curve_trim_by_end_parameter(swigCPtr, param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve trim_by_parameter(double start_param, double end_param) {
    IntPtr cPtr = LibGPINVOKE.Curve_trim_by_parameter(swigCPtr, start_param, end_param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// params_ is passed as the native handle of a DoubleList. The overload without remove_even_segs
  /// calls a different native entry point.
  /// </summary>
  public virtual CurveList trim_segments_by_parameter(DoubleList params_, bool remove_even_segs) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_trim_segments_by_parameter__SWIG_0(swigCPtr, DoubleList.getCPtr(params_), remove_even_segs), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CurveList trim_segments_by_parameter(DoubleList params_) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_trim_segments_by_parameter__SWIG_1(swigCPtr, DoubleList.getCPtr(params_)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result is an owning CurveList built directly, so this method cannot return null.
  /// </summary>
  public virtual CurveList trim_interior_by_parameter(double start_param, double end_param) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_trim_interior_by_parameter(swigCPtr, start_param, end_param), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The overloads for a single double and for a DoubleList call separate numbered native entry
  /// points.
  /// </summary>
  public virtual CurveList split_by_parameter(double param) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_split_by_parameter__SWIG_0(swigCPtr, param), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CurveList split_by_parameter(DoubleList params_) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_split_by_parameter__SWIG_1(swigCPtr, DoubleList.getCPtr(params_)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// join takes one Curve or a CurveList and wraps a non-zero result as a PolyCurve; a zero pointer
  /// gives null.
  /// </summary>
  public virtual PolyCurve join(Curve arg0) {
    IntPtr cPtr = LibGPINVOKE.Curve_join__SWIG_0(swigCPtr, Curve.getCPtr(arg0));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual PolyCurve join(CurveList curves) {
    IntPtr cPtr = LibGPINVOKE.Curve_join__SWIG_1(swigCPtr, CurveList.getCPtr(curves));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three extrude overloads pass a distance, a Vector, or both, each to its own numbered
  /// native entry point. extrude_as_solid below follows the same layout but wraps a Solid.
  /// </summary>
  public virtual Surface extrude(double dist) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude__SWIG_0(swigCPtr, dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface extrude(Vector dir) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude__SWIG_1(swigCPtr, Vector.getCPtr(dir));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface extrude(Vector dir, double dist) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude__SWIG_2(swigCPtr, Vector.getCPtr(dir), dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid extrude_as_solid(double dist) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude_as_solid__SWIG_0(swigCPtr, dist);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid extrude_as_solid(Vector dir) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude_as_solid__SWIG_1(swigCPtr, Vector.getCPtr(dir));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid extrude_as_solid(Vector dir, double dist) {
    IntPtr cPtr = LibGPINVOKE.Curve_extrude_as_solid__SWIG_2(swigCPtr, Vector.getCPtr(dir), dist);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no arguments beyond this curve and wraps a non-zero result as a Surface.
  /// </summary>
  public virtual Surface patch() {
    IntPtr cPtr = LibGPINVOKE.Curve_patch(swigCPtr);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// sweep_as_surface and sweep_as_solid each have one overload with a trailing bool and one
  /// without. The shorter overload calls a separate native entry point.
  /// </summary>
  public virtual Surface sweep_as_surface(Curve path, bool cut_end_off) {
    IntPtr cPtr = LibGPINVOKE.Curve_sweep_as_surface__SWIG_0(swigCPtr, Curve.getCPtr(path), cut_end_off);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Surface sweep_as_surface(Curve path) {
    IntPtr cPtr = LibGPINVOKE.Curve_sweep_as_surface__SWIG_1(swigCPtr, Curve.getCPtr(path));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid sweep_as_solid(Curve path, bool cut_off_end) {
    IntPtr cPtr = LibGPINVOKE.Curve_sweep_as_solid__SWIG_0(swigCPtr, Curve.getCPtr(path), cut_off_end);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Solid sweep_as_solid(Curve path) {
    IntPtr cPtr = LibGPINVOKE.Curve_sweep_as_solid__SWIG_1(swigCPtr, Curve.getCPtr(path));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both other and direction go through getCPtr, so nulls reach native code as zero pointers. The
  /// result is an owning GeometryList.
  /// </summary>
  public virtual GeometryList project(Geometry other, Vector direction) {
    GeometryList ret = new GeometryList(LibGPINVOKE.Curve_project(swigCPtr, Geometry.getCPtr(other), Vector.getCPtr(direction)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// signedDistance is forwarded together with the normal Vector, and the result is a CurveList
  /// rather than a single Curve.
  /// </summary>
  public virtual CurveList offset(double signedDistance, Vector normal) {
    CurveList ret = new CurveList(LibGPINVOKE.Curve_offset(swigCPtr, signedDistance, Vector.getCPtr(normal)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// tolerance is forwarded unchecked. The overload without it calls Curve_simplify__SWIG_1.
  /// </summary>
  public Curve simplify(double tolerance) {
    IntPtr cPtr = LibGPINVOKE.Curve_simplify__SWIG_0(swigCPtr, tolerance);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Curve simplify() {
    IntPtr cPtr = LibGPINVOKE.Curve_simplify__SWIG_1(swigCPtr);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
