/*
 * Wraps a native B-spline curve so managed code can build one and read its degree, control points,
 * weights and knots. Each static factory passes its arguments to the native library through
 * LibGPINVOKE, wraps any non-zero pointer it gets back in a new BSplineCurve that owns that native
 * object, and returns null for a zero pointer. Every call then checks SWIGPendingException and
 * rethrows in managed code any error the native side recorded. The handle is shared with the base
 * Curve through an upcast pointer, and Dispose releases this class's own pointer before handing
 * off to the base.
 */
namespace Autodesk.LibG {
public class BSplineCurve : Curve {
  /// <summary>
  /// Native pointer for this object as a BSplineCurve. The HandleRef also holds the wrapper, so the
  /// garbage collector cannot finalize it while a native call that uses the pointer is still
  /// running.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper is responsible for deleting the native curve through
  /// delete_BSplineCurve; Dispose clears it before deleting.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base Curve gets the upcast pointer and always takes ownership of it, while cMemoryOwn only
  /// decides whether this class deletes its own BSplineCurve pointer. Every factory in this class
  /// passes true.
  /// </summary>
  internal BSplineCurve(global::System.IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.BSplineCurve_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives a null argument a zero handle, so native calls receive a null pointer instead of managed
  /// code throwing NullReferenceException.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BSplineCurve obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock stops two threads from both seeing a non-zero handle and deleting twice. For example,
  /// the first call finds the handle non-zero and owned, clears the flag, deletes, and zeroes the
  /// handle; a second call skips straight to base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete so that no later path can see ownership again
          // and free the same native object a second time.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_BSplineCurve(swigCPtr);
        }
        // The handle is zeroed even when it was not owned, so later calls through this wrapper
        // pass a null pointer to native code.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs on every call, including calls where this class's handle was already zero, so the
      // base still releases the upcast pointer it holds.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Asks native code to view the given geometry as a B-spline curve. A zero pointer from native
  /// code becomes null, so callers must check the result before using it.
  /// </summary>
  public static BSplineCurve cast(Geometry arg0) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_cast(Geometry.getCPtr(arg0));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    // The wrapper is created before the pending-exception check, so if the native call recorded an
    // error, the exception is thrown and the new wrapper is never returned.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three lists go through getCPtr, so a null list reaches native code as a null pointer and
  /// degree is passed unchanged. Any check that the lists and degree agree happens on the native
  /// side and comes back as the pending exception.
  /// </summary>
  public static BSplineCurve by_control_points_weights_knots(PointList points, DoubleList weights, DoubleList knots, int degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_control_points_weights_knots(PointList.getCPtr(points), DoubleList.getCPtr(weights), DoubleList.getCPtr(knots), degree);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each by_points overload calls its own numbered native entry point, picked by which of degree,
  /// is_periodic and close_curve the caller supplies; this one passes only the periodic flag.
  /// </summary>
  public static BSplineCurve by_points(PointList points, bool is_periodic) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points__SWIG_0(PointList.getCPtr(points), is_periodic);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes only the points, so all other settings come from the native entry point that this
  /// overload calls.
  /// </summary>
  public static BSplineCurve by_points(PointList points) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points__SWIG_1(PointList.getCPtr(points));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes both degree and close_curve to native code.
  /// </summary>
  public static BSplineCurve by_points(PointList points, int degree, bool close_curve) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points__SWIG_2(PointList.getCPtr(points), degree, close_curve);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes degree without a closing flag.
  /// </summary>
  public static BSplineCurve by_points(PointList points, int degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points__SWIG_3(PointList.getCPtr(points), degree);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the by_points overloads, this returns null for a zero native pointer and throws if an
  /// error is pending.
  /// </summary>
  public static BSplineCurve by_fit_through_points(PointList points) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_fit_through_points(PointList.getCPtr(points));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The by_control_points overloads differ only in which of degree, is_periodic, weights and knots
  /// they forward; each calls a separately numbered native function.
  /// </summary>
  public static BSplineCurve by_control_points(PointList cpoints, int degree, bool is_periodic) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_control_points__SWIG_0(PointList.getCPtr(cpoints), degree, is_periodic);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes degree but no periodic flag.
  /// </summary>
  public static BSplineCurve by_control_points(PointList cpoints, int degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_control_points__SWIG_1(PointList.getCPtr(cpoints), degree);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes only the control points.
  /// </summary>
  public static BSplineCurve by_control_points(PointList cpoints) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_control_points__SWIG_2(PointList.getCPtr(cpoints));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same inputs as by_control_points_weights_knots but in a different argument order, and sent to
  /// a different native entry point.
  /// </summary>
  public static BSplineCurve by_control_points(PointList cpoints, int degree, DoubleList weights, DoubleList knots) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_control_points__SWIG_3(PointList.getCPtr(cpoints), degree, DoubleList.getCPtr(weights), DoubleList.getCPtr(knots));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes both end tangents by handle, so a null Vector arrives as a null pointer, and adds an
  /// explicit degree.
  /// </summary>
  public static BSplineCurve by_points_tangents(PointList points, Vector start_tangent, Vector end_tangent, int degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points_tangents__SWIG_0(PointList.getCPtr(points), Vector.getCPtr(start_tangent), Vector.getCPtr(end_tangent), degree);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the overload above without a degree.
  /// </summary>
  public static BSplineCurve by_points_tangents(PointList points, Vector start_tangent, Vector end_tangent) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_by_points_tangents__SWIG_1(PointList.getCPtr(points), Vector.getCPtr(start_tangent), Vector.getCPtr(end_tangent));
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes the native curve in place and returns nothing, so every wrapper that shares this
  /// native pointer sees the reversed curve.
  /// </summary>
  public void reverse() {
    LibGPINVOKE.BSplineCurve_reverse(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool is_closed() {
    bool ret = LibGPINVOKE.BSplineCurve_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_periodic() {
    bool ret = LibGPINVOKE.BSplineCurve_is_periodic(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_rational() {
    bool ret = LibGPINVOKE.BSplineCurve_is_rational(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int degree() {
    int ret = LibGPINVOKE.BSplineCurve_degree(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned list wrapper is always built, even without a null check on the pointer, and it
  /// takes ownership of the native list it receives.
  /// </summary>
  public PointPtrList control_points() {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.BSplineCurve_control_points(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Built the same way as control_points but from the periodic variant of the native query.
  /// </summary>
  public PointPtrList periodic_control_points() {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.BSplineCurve_periodic_control_points(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning DoubleList around the native weights.
  /// </summary>
  public DoubleList weights() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineCurve_weights(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning DoubleList around the native knot vector.
  /// </summary>
  public DoubleList knots() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineCurve_knots(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Periodic variant of knots, wrapped the same way.
  /// </summary>
  public DoubleList periodic_knots() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineCurve_periodic_knots(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result is wrapped as a plain Curve, not a BSplineCurve, so callers need cast to get back
  /// the B-spline members.
  /// </summary>
  public override Curve offset_deprecate(double dist) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_offset_deprecate(swigCPtr, dist);
    Curve ret = (cPtr == global::System.IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Always returns a CurveList wrapper, because this method does not check the returned pointer
  /// for zero the way the factories do.
  /// </summary>
  public override CurveList offset(double signedDistance, Vector normal) {
    CurveList ret = new CurveList(LibGPINVOKE.BSplineCurve_offset(swigCPtr, signedDistance, Vector.getCPtr(normal)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new wrapper that owns its own native object, so both it and this curve must be
  /// disposed separately.
  /// </summary>
  public override BSplineCurve to_nurbs_curve() {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineCurve_to_nurbs_curve(swigCPtr);
    BSplineCurve ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineCurve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
