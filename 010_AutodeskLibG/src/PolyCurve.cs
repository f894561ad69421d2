/*
 * Wraps a native poly-curve object for .NET callers. Each method hands this object's native handle
 * and its arguments' handles to a LibGPINVOKE entry point, then wraps the pointer or value that
 * comes back. Native failures are not returned as values. After every call the code checks
 * LibGPINVOKE.SWIGPendingException and rethrows any stored exception, so that check must stay
 * directly after the native call. Single-object pointer results become new wrappers that own their
 * native memory, or null when the pointer is zero. Lifetime is split with Curve: the base gets an
 * upcast pointer it owns, while this class tracks its own handle and ownership flag and releases
 * them in Dispose.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// At the .NET level a PolyCurve is a Curve. Each override sends a Curve operation to the
/// PolyCurve-specific native function instead of the base Curve one, so a call through a Curve
/// reference still reaches the poly-curve code.
/// </summary>
public class PolyCurve : Curve {
  /// <summary>
  /// Native pointer for this object as a PolyCurve. It is separate from the base class's handle,
  /// which holds the upcast pointer. After Dispose it is a zero handle, and any later call on this
  /// wrapper passes that zero handle to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native PolyCurve. Dispose clears it before deleting, so
  /// at most one delete_PolyCurve call is made through this wrapper.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer converted by PolyCurve_SWIGSmartPtrUpcast and always owns it
  /// (true). Ownership of the original pointer follows cMemoryOwn. Every factory and method in this
  /// class passes true, so each PolyCurve it returns frees its native object when disposed.
  /// </summary>
  internal PolyCurve(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.PolyCurve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    // HandleRef ties the pointer to this wrapper. The garbage collector then cannot finalize the
    // wrapper while a native call that received the handle is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PolyCurve obj) {
    // A null wrapper maps to a zero handle rather than throwing here. This lets the methods below
    // pass null arguments straight through to native code, which decides what a zero handle means.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // Locking on the instance serialises concurrent Dispose calls. Only the first caller sees a
    // nonzero handle and can reach the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before delete_PolyCurve runs. If Dispose is entered again, the
          // ownership test fails and the native object is not deleted a second time.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_PolyCurve(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the native object. A non-owning
        // wrapper therefore also stops referring to memory it never controlled.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // base.Dispose runs on every call, even when the handle was already zero. The base can then
      // release its own upcast pointer and handle repeat calls itself.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Static and takes no handle, so the setting lives on the native side rather than in any wrapper
  /// instance.
  /// </summary>
  public static void SetEnableLegacyPolyCurveBehavior(bool enable) {
    LibGPINVOKE.PolyCurve_SetEnableLegacyPolyCurveBehavior(enable);
// Native code records a failure instead of throwing across the interop boundary. This check turns
// the stored failure into a .NET exception. Every method below repeats it right after its native
// call and before returning.
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static PolyCurve cast(Geometry arg0) {
    // Geometry.getCPtr maps a null arg0 to a zero handle, so a null argument still reaches the
    // native cast instead of failing here.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_cast(Geometry.getCPtr(arg0));
    // A zero pointer from the native cast becomes null, so callers must test the result. A nonzero
    // pointer gets a new wrapper that owns it.
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each of the four by_joined_curves overloads calls its own native entry point, _SWIG_0 through
  /// _SWIG_3. Leaving out trailing arguments lets the native overload supply those values; no
  /// defaults are filled in on the .NET side.
  /// </summary>
  public static PolyCurve by_joined_curves(CurveList curves, double join_tolerance, bool trim_curves, double trim_length) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_joined_curves__SWIG_0(CurveList.getCPtr(curves), join_tolerance, trim_curves, trim_length);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves out trim_length only. The other three arguments pass through unchanged to the _SWIG_1
  /// entry point.
  /// </summary>
  public static PolyCurve by_joined_curves(CurveList curves, double join_tolerance, bool trim_curves) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_joined_curves__SWIG_1(CurveList.getCPtr(curves), join_tolerance, trim_curves);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes only the list and join_tolerance. trim_curves and trim_length come from the native
  /// _SWIG_2 overload.
  /// </summary>
  public static PolyCurve by_joined_curves(CurveList curves, double join_tolerance) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_joined_curves__SWIG_2(CurveList.getCPtr(curves), join_tolerance);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the curve list is sent. Join tolerance, trimming flag and trim length are all left to the
  /// native _SWIG_3 overload.
  /// </summary>
  public static PolyCurve by_joined_curves(CurveList curves) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_joined_curves__SWIG_3(CurveList.getCPtr(curves));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a list of poly curves, not a single one. The result is wrapped without a null check,
  /// so the caller always gets a PolyCurveList object. That object owns the native list (true).
  /// </summary>
  public static PolyCurveList by_grouped_curves(CurveList curves, double join_tolerance, bool trim_curves, double trim_length) {
    PolyCurveList ret = new PolyCurveList(LibGPINVOKE.PolyCurve_by_grouped_curves__SWIG_0(CurveList.getCPtr(curves), join_tolerance, trim_curves, trim_length), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the four-argument form minus trim_length, routed to the _SWIG_1 native overload.
  /// </summary>
  public static PolyCurveList by_grouped_curves(CurveList curves, double join_tolerance, bool trim_curves) {
    PolyCurveList ret = new PolyCurveList(LibGPINVOKE.PolyCurve_by_grouped_curves__SWIG_1(CurveList.getCPtr(curves), join_tolerance, trim_curves), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes only the list and join_tolerance. As above, the returned list is never null on the .NET
  /// side.
  /// </summary>
  public static PolyCurveList by_grouped_curves(CurveList curves, double join_tolerance) {
    PolyCurveList ret = new PolyCurveList(LibGPINVOKE.PolyCurve_by_grouped_curves__SWIG_2(CurveList.getCPtr(curves), join_tolerance), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// connect_first_to_last is forwarded unchanged. The one-argument overload below calls a separate
  /// native function and does not send this flag.
  /// </summary>
  public static PolyCurve by_points(PointList points, bool connect_first_to_last) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_points__SWIG_0(PointList.getCPtr(points), connect_first_to_last);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uses its own native entry point. Whatever the flag's value is in this case is decided
  /// natively.
  /// </summary>
  public static PolyCurve by_points(PointList points) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_points__SWIG_1(PointList.getCPtr(points));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// thickness is passed without any range check here. A zero pointer result becomes null.
  /// </summary>
  public static PolyCurve by_thickening_curve(Curve curve, double thickness) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_thickening_curve(Curve.getCPtr(curve), thickness);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Differs from by_thickening_curve only by also sending the Vector's handle. A null nor becomes
  /// a zero handle through Vector.getCPtr.
  /// </summary>
  public static PolyCurve by_thickening_curve_normal(Curve curve, double thickness, Vector nor) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_by_thickening_curve_normal(Curve.getCPtr(curve), thickness, Vector.getCPtr(nor));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Works on this curve's handle and returns a new owned PolyCurve, or null. This wrapper keeps
  /// its own handle unchanged.
  /// </summary>
  public PolyCurve heal(double trim_length) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_heal(swigCPtr, trim_length);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve pull_onto_plane(Plane plane) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_pull_onto_plane(swigCPtr, Plane.getCPtr(plane));
    // The result is wrapped as a plain Curve, not a PolyCurve. The wrapper object is a Curve, so a
    // C# cast of it to PolyCurve fails.
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList approximate_with_arc_and_line_segments() {
    // List results are created owned by the caller (true) and without a null check. This method
    // never returns null itself.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_approximate_with_arc_and_line_segments(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double length() {
    // Returns a plain double. A native failure shows up only as the exception thrown by the
    // pending check, never as a special return value here.
    double ret = LibGPINVOKE.PolyCurve_length(swigCPtr);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double segment_length_between_parameters(double param1, double param2) {
    // param1 and param2 go straight to native code with no ordering or range check on this side.
    double ret = LibGPINVOKE.PolyCurve_segment_length_between_parameters(swigCPtr, param1, param2);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList divide_equally(int divisions) {
    // divisions is not validated here. Zero or negative counts reach native code as given.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_divide_equally(swigCPtr, divisions), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointPtrList points_at_equal_segment_length(int divisions) {
    // The returned point list is owned by the caller and is always a non-null wrapper.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyCurve_points_at_equal_segment_length(swigCPtr, divisions), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointPtrList points_at_equal_chord_length(int divisions) {
    // Same shape as points_at_equal_segment_length, but calls the chord-length native function.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyCurve_points_at_equal_chord_length(swigCPtr, divisions), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList divide_by_distance(int divisions) {
    // Takes an int named divisions and passes it on as-is. The returned curve list is owned by the
    // caller.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_divide_by_distance(swigCPtr, divisions), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList divide_by_length_from_parameter(double length, double start_offset_parameter) {
    // length and start_offset_parameter are forwarded in that order, unchanged.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_divide_by_length_from_parameter(swigCPtr, length, start_offset_parameter), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointPtrList points_at_segment_length_from_point(Point pointLocation_, double length) {
    // A null pointLocation_ becomes a zero handle via Point.getCPtr. The result list is always
    // wrapped.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyCurve_points_at_segment_length_from_point(swigCPtr, Point.getCPtr(pointLocation_), length), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList divide_by_distance_from_parameter(double distance, double start_offset_parameter) {
    // distance and start_offset_parameter go to native code unchecked. The curve list is owned by
    // the caller.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_divide_by_distance_from_parameter(swigCPtr, distance, start_offset_parameter), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PointPtrList points_at_chord_length_from_point(Point pointLocation, double distance) {
    // Mirrors points_at_segment_length_from_point, but calls the chord-length native function.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyCurve_points_at_chord_length_from_point(swigCPtr, Point.getCPtr(pointLocation), distance), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double parameter_at_chord_length(double length, double param, bool forward) {
    // forward is passed as a bool alongside param. The result is a raw double, with errors
    // surfacing only through the pending-exception check.
    double ret = LibGPINVOKE.PolyCurve_parameter_at_chord_length(swigCPtr, length, param, forward);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Not an override of Curve. It returns a Curve wrapper, or null on a zero pointer, rather than a
  /// PolyCurve.
  /// </summary>
  public Curve extend(double length, bool extend_end) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extend(swigCPtr, length, extend_end);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point point_at_parameter(double param) {
    // The Point is wrapped without a null check, unlike the Plane and CoordinateSystem results
    // below. So this never returns null itself.
    Point ret = new Point(LibGPINVOKE.PolyCurve_point_at_parameter(swigCPtr, param), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Plane plane_at_parameter(double param) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_plane_at_parameter(swigCPtr, param);
    // A Plane result can be null when native code returns a zero pointer. Callers must test it.
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CoordinateSystem coordinate_system_at_parameter(double p) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_coordinate_system_at_parameter(swigCPtr, p);
    // CoordinateSystem results also map a zero pointer to null.
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Plane plane_at_segment_length(double d) {
    // Same null handling as plane_at_parameter, but looked up by segment length d instead of a
    // parameter.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_plane_at_segment_length(swigCPtr, d);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CoordinateSystem coordinate_system_at_segment_length(double d) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_coordinate_system_at_segment_length(swigCPtr, d);
    // Returns null on a zero pointer, like coordinate_system_at_parameter.
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double segment_length_at_parameter(double p) {
    // A single native call that returns a double. Nothing is cached between calls.
    double ret = LibGPINVOKE.PolyCurve_segment_length_at_parameter(swigCPtr, p);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double parameter_at_segment_length(double d) {
    // A single native call on d. Values outside the curve's length are not checked here.
    double ret = LibGPINVOKE.PolyCurve_parameter_at_segment_length(swigCPtr, d);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double parameter_at_point(Point p) {
    // A null p becomes a zero handle. The returned double comes straight from native code.
    double ret = LibGPINVOKE.PolyCurve_parameter_at_point(swigCPtr, Point.getCPtr(p));
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector tangent_at_parameter(double p) {
    // The Vector is always wrapped and owned. This method does not return null.
    Vector ret = new Vector(LibGPINVOKE.PolyCurve_tangent_at_parameter(swigCPtr, p), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal_at_parameter(double p) {
    // Same wrapping as tangent_at_parameter: never null, and owned by the caller.
    Vector ret = new Vector(LibGPINVOKE.PolyCurve_normal_at_parameter(swigCPtr, p), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CoordinateSystem horizontal_frame_at_parameter(double p) {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_horizontal_frame_at_parameter(swigCPtr, p);
    // Maps a zero native pointer to null, like the other CoordinateSystem results.
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_closed() {
    // Each call asks native code again. No result is stored on the wrapper.
    bool ret = LibGPINVOKE.PolyCurve_is_closed(swigCPtr);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool is_planar() {
    // Computed natively on every call, just like is_closed.
    bool ret = LibGPINVOKE.PolyCurve_is_planar(swigCPtr);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void reverse() {
    // Returns nothing and passes this object's own handle. Any change is made to the native object
    // behind this wrapper, not to a copy.
    LibGPINVOKE.PolyCurve_reverse(swigCPtr);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Point start_point() {
    // The start point is always wrapped as a new owned Point.
    Point ret = new Point(LibGPINVOKE.PolyCurve_start_point(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Point end_point() {
    // Same handling as start_point, using the native end-point function.
    Point ret = new Point(LibGPINVOKE.PolyCurve_end_point(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BSplineCurve to_nurbs_curve() {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_to_nurbs_curve(swigCPtr);
    // The result is typed as BSplineCurve and is null on a zero pointer.
    BSplineCurve ret = (cPtr == IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal() {
    // Always wrapped. No null result from this method.
    Vector ret = new Vector(LibGPINVOKE.PolyCurve_normal(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve offset_deprecate(double dist) {
    // Overrides the one-argument Curve member. The two-argument overload below is declared
    // virtual, not override, so it is introduced by this class.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_offset_deprecate__SWIG_0(swigCPtr, dist);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Curve offset_deprecate(double signed_distance, bool extend_circular) {
    // extend_circular is forwarded unchanged. The result is a Curve wrapper or null.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_offset_deprecate__SWIG_1(swigCPtr, signed_distance, extend_circular);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList offset(double signed_distance, Vector normal) {
    // Unlike offset_deprecate, this returns a CurveList, never null, and sends the normal Vector's
    // handle.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_offset__SWIG_0(swigCPtr, signed_distance, Vector.getCPtr(normal)), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CurveList offset(double signed_distance, bool extend_circular, Vector normal) {
    // Not an override. It adds extend_circular ahead of the normal and calls the _SWIG_1 native
    // overload.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_offset__SWIG_1(swigCPtr, signed_distance, extend_circular, Vector.getCPtr(normal)), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve trim_by_start_parameter(double param) {
    // Each trim returns a new Curve wrapper, or null, and leaves this object's handle unchanged.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_trim_by_start_parameter(swigCPtr, param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve trim_by_end_parameter(double param) {
    // Same pattern as trim_by_start_parameter, using the end-parameter native function.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_trim_by_end_parameter(swigCPtr, param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Curve trim_by_parameter(double start_param, double end_param) {
    // start_param and end_param are sent without checking their order.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_trim_by_parameter(swigCPtr, start_param, end_param);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList trim_segments_by_parameter(DoubleList params_, bool remove_even_segs) {
    // remove_even_segs is forwarded. The one-argument overload below calls a different native
    // function without it.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_trim_segments_by_parameter__SWIG_0(swigCPtr, DoubleList.getCPtr(params_), remove_even_segs), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList trim_segments_by_parameter(DoubleList params_) {
    // Uses the _SWIG_1 native overload. The flag's value for this case is decided natively.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_trim_segments_by_parameter__SWIG_1(swigCPtr, DoubleList.getCPtr(params_)), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CurveList split_by_parameter(DoubleList params_) {
    // The params_ list handle is passed through. A null list becomes a zero handle.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_split_by_parameter(swigCPtr, DoubleList.getCPtr(params_)), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PolyCurve join(Curve arg0) {
    // Both join overloads return a new owned PolyCurve, or null. This object and the arguments
    // keep their own handles.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_join__SWIG_0(swigCPtr, Curve.getCPtr(arg0));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PolyCurve join(CurveList curves) {
    // Joins against a whole CurveList through the _SWIG_1 native overload.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_join__SWIG_1(swigCPtr, CurveList.getCPtr(curves));
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface extrude(double dist) {
    // The three extrude overloads each call their own native entry point. Each returns a Surface,
    // or null on a zero pointer.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude__SWIG_0(swigCPtr, dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface extrude(Vector dir) {
    // Direction only. The distance is left to the native overload.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude__SWIG_1(swigCPtr, Vector.getCPtr(dir));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface extrude(Vector dir, double dist) {
    // Sends both the direction handle and dist.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude__SWIG_2(swigCPtr, Vector.getCPtr(dir), dist);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Solid extrude_as_solid(double dist) {
    // The extrude_as_solid overloads mirror extrude, but wrap the result as a Solid, or null.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude_as_solid__SWIG_0(swigCPtr, dist);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Solid extrude_as_solid(Vector dir) {
    // Direction only, through the _SWIG_1 native entry point.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude_as_solid__SWIG_1(swigCPtr, Vector.getCPtr(dir));
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Solid extrude_as_solid(Vector dir, double dist) {
    // Sends both the direction handle and dist to _SWIG_2.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extrude_as_solid__SWIG_2(swigCPtr, Vector.getCPtr(dir), dist);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface patch() {
    // Returns a Surface built natively from this curve, or null on a zero pointer.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_patch(swigCPtr);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface sweep_as_surface(Curve path, bool cut_end_off) {
    // cut_end_off is forwarded. A null path becomes a zero handle.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_sweep_as_surface__SWIG_0(swigCPtr, Curve.getCPtr(path), cut_end_off);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface sweep_as_surface(Curve path) {
    // Calls the _SWIG_1 overload and leaves cut_end_off to the native side.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_sweep_as_surface__SWIG_1(swigCPtr, Curve.getCPtr(path));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CurveList curves() {
    // This is the only list result in the class created with ownership false. Disposing the
    // returned CurveList does not free the native list; that memory stays with the native side.
    CurveList ret = new CurveList(LibGPINVOKE.PolyCurve_curves(swigCPtr), false);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override GeometryList explode() {
    // Unlike curves(), the GeometryList returned here is owned by the caller and freed when it is
    // disposed.
    GeometryList ret = new GeometryList(LibGPINVOKE.PolyCurve_explode(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint number_of_curves() {
    // The count is unsigned, while curve_at_index takes a signed int. Counts above int.MaxValue do
    // not fit that index.
    uint ret = LibGPINVOKE.PolyCurve_number_of_curves(swigCPtr);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Curve curve_at_index(int index, bool end_or_start) {
    // index and end_or_start pass through unchecked. The result is a Curve wrapper, or null on a
    // zero pointer.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_curve_at_index(swigCPtr, index, end_or_start);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double get_width(CoordinateSystem coordinate_system_ptr) {
    // get_width and get_height both send a CoordinateSystem handle. A null argument becomes a zero
    // handle.
    double ret = LibGPINVOKE.PolyCurve_get_width(swigCPtr, CoordinateSystem.getCPtr(coordinate_system_ptr));
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double get_height(CoordinateSystem coordinate_system_ptr) {
    // Same argument handling as get_width, using the native height function.
    double ret = LibGPINVOKE.PolyCurve_get_height(swigCPtr, CoordinateSystem.getCPtr(coordinate_system_ptr));
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Plane base_plane() {
    IntPtr cPtr = LibGPINVOKE.PolyCurve_base_plane(swigCPtr);
    // A zero native pointer becomes null, so callers must test the plane.
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolyCurve close_with_line() {
    // Returns a new owned PolyCurve, or null. This wrapper is not modified.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_close_with_line(swigCPtr);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolyCurve close_with_line_and_tangent_arcs(double radiusAtStart, double radiusAtEnd) {
    // radiusAtStart and radiusAtEnd are forwarded in that order without checks.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_close_with_line_and_tangent_arcs(swigCPtr, radiusAtStart, radiusAtEnd);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolyCurve extend_with_arc(double length, double radius, bool end_or_start) {
    // length, radius and end_or_start go to native code unchanged. The result is a new PolyCurve
    // or null.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extend_with_arc(swigCPtr, length, radius, end_or_start);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolyCurve extend_with_ellipse(double length, double radius1, double radius2, double endEllipseParameter, bool end_or_start) {
    // Five values are forwarded in declaration order, including endEllipseParameter. None of them
    // is validated here.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_extend_with_ellipse(swigCPtr, length, radius1, radius2, endEllipseParameter, end_or_start);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolyCurve fillet(double radius, bool clockwise_corners) {
    // radius and clockwise_corners pass through unchanged. The result is a new owned PolyCurve or
    // null.
    IntPtr cPtr = LibGPINVOKE.PolyCurve_fillet(swigCPtr, radius, clockwise_corners);
    PolyCurve ret = (cPtr == IntPtr.Zero) ? null : new PolyCurve(cPtr, true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override GeometryList trim(Geometry tool, Point pick_point) {
    // Both the tool and pick_point handles are passed. The GeometryList is always wrapped and
    // owned by the caller.
    GeometryList ret = new GeometryList(LibGPINVOKE.PolyCurve_trim(swigCPtr, Geometry.getCPtr(tool), Point.getCPtr(pick_point)), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointPtrList points() {
    // Unlike curves(), this list is owned by the caller (true), so disposing it frees the native
    // point list.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyCurve_points(swigCPtr), true);
if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
