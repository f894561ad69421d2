/*
 * Wraps a native B-spline surface so managed code can build one from grids of points or control
 * points and read its degrees, control-point counts, knots and weights in u and v. The static
 * factories and conversions hand their arguments to LibGPINVOKE, wrap any non-zero native pointer
 * in a new BSplineSurface that owns it, and return null when the pointer is zero. After every
 * native call the code checks SWIGPendingException and throws any error the native side recorded.
 * The base Surface holds an upcast copy of the pointer, and Dispose releases this class's pointer
 * before calling the base Dispose.
 */
namespace Autodesk.LibG {
public class BSplineSurface : Surface {
  /// <summary>
  /// Native pointer for this surface. HandleRef keeps the wrapper reachable while a native call
  /// that uses the pointer is in progress.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete its native surface; Dispose sets it to false before
  /// calling delete_BSplineSurface.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always takes ownership of the upcast pointer, while cMemoryOwn decides ownership only
  /// for this class's own pointer.
  /// </summary>
  internal BSplineSurface(global::System.IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.BSplineSurface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null surface becomes a zero handle, which native code receives as a null pointer.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BSplineSurface obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The lock serialises Dispose calls on one wrapper. Traced over two calls: the first sees a
  /// non-zero, owned handle, clears ownership, deletes, and zeroes the handle; the second finds the
  /// handle zero and only calls base.Dispose.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Ownership is dropped before the delete, so this object can never be freed twice
          // through this wrapper.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_BSplineSurface(swigCPtr);
        }
        // Zeroing the handle makes every later check in Dispose skip the delete.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Called on every path, so the base releases its upcast pointer even after this class's
      // handle has been cleared.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when native code gives back a zero pointer for the given geometry; otherwise it
  /// returns a new owning wrapper.
  /// </summary>
  public static BSplineSurface cast(Geometry arg0) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_cast(Geometry.getCPtr(arg0));
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    // The wrapper exists before this check, so when an error is pending the exception wins and the
    // wrapper is not returned.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The by_points overloads forward the grid sizes num_u_ids and num_v_ids along with the point
  /// list. This one also passes both degrees and calls native entry point 0.
  /// </summary>
  public static BSplineSurface by_points(PointList points, int num_u_ids, int num_v_ids, int u_degree, int v_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_points__SWIG_0(PointList.getCPtr(points), num_u_ids, num_v_ids, u_degree, v_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes only the u degree, through native entry point 1.
  /// </summary>
  public static BSplineSurface by_points(PointList points, int num_u_ids, int num_v_ids, int u_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_points__SWIG_1(PointList.getCPtr(points), num_u_ids, num_v_ids, u_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes no degrees, through native entry point 2.
  /// </summary>
  public static BSplineSurface by_points(PointList points, int num_u_ids, int num_v_ids) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_points__SWIG_2(PointList.getCPtr(points), num_u_ids, num_v_ids);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The four tangent lists are passed by handle, so any one of them can be null and reach native
  /// code as a null pointer.
  /// </summary>
  public static BSplineSurface by_points_tangents(PointList points, int num_u_ids, int num_v_ids, VectorList start_u_tangents, VectorList end_u_tangents, VectorList start_v_tangents, VectorList end_v_tangents) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_points_tangents(PointList.getCPtr(points), num_u_ids, num_v_ids, VectorList.getCPtr(start_u_tangents), VectorList.getCPtr(end_u_tangents), VectorList.getCPtr(start_v_tangents), VectorList.getCPtr(end_v_tangents));
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Extends by_points_tangents with explicit knot lists for u and v and a list of corner
  /// derivatives, all passed by handle in this order.
  /// </summary>
  public static BSplineSurface by_points_tangents_knots_derivatives(PointList points, int num_u_ids, int num_v_ids, VectorList start_u_tangents, VectorList end_u_tangents, VectorList start_v_tangents, VectorList end_v_tangents, DoubleList u_knots, DoubleList v_knots, VectorList corner_derivs) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_points_tangents_knots_derivatives(PointList.getCPtr(points), num_u_ids, num_v_ids, VectorList.getCPtr(start_u_tangents), VectorList.getCPtr(end_u_tangents), VectorList.getCPtr(start_v_tangents), VectorList.getCPtr(end_v_tangents), DoubleList.getCPtr(u_knots), DoubleList.getCPtr(v_knots), VectorList.getCPtr(corner_derivs));
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The by_control_points overloads mirror by_points: this one passes both degrees, and the next
  /// two drop v_degree and then u_degree, each calling its own numbered native function.
  /// </summary>
  public static BSplineSurface by_control_points(PointList points, int num_u_ids, int num_v_ids, int u_degree, int v_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points__SWIG_0(PointList.getCPtr(points), num_u_ids, num_v_ids, u_degree, v_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends u_degree but no v_degree.
  /// </summary>
  public static BSplineSurface by_control_points(PointList points, int num_u_ids, int num_v_ids, int u_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points__SWIG_1(PointList.getCPtr(points), num_u_ids, num_v_ids, u_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends only the points and grid sizes.
  /// </summary>
  public static BSplineSurface by_control_points(PointList points, int num_u_ids, int num_v_ids) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points__SWIG_2(PointList.getCPtr(points), num_u_ids, num_v_ids);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes weights and separate knot lists for u and v but no grid sizes, unlike the other
  /// factories; this overload also passes both degrees.
  /// </summary>
  public static BSplineSurface by_control_points_weights_knots(PointList points, DoubleList weights, DoubleList knots_u, DoubleList knots_v, int u_degree, int v_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points_weights_knots__SWIG_0(PointList.getCPtr(points), DoubleList.getCPtr(weights), DoubleList.getCPtr(knots_u), DoubleList.getCPtr(knots_v), u_degree, v_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the overload above without v_degree.
  /// </summary>
  public static BSplineSurface by_control_points_weights_knots(PointList points, DoubleList weights, DoubleList knots_u, DoubleList knots_v, int u_degree) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points_weights_knots__SWIG_1(PointList.getCPtr(points), DoubleList.getCPtr(weights), DoubleList.getCPtr(knots_u), DoubleList.getCPtr(knots_v), u_degree);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same inputs without either degree, through native entry point 2.
  /// </summary>
  public static BSplineSurface by_control_points_weights_knots(PointList points, DoubleList weights, DoubleList knots_u, DoubleList knots_v) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_by_control_points_weights_knots__SWIG_2(PointList.getCPtr(points), DoubleList.getCPtr(weights), DoubleList.getCPtr(knots_u), DoubleList.getCPtr(knots_v));
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Always wraps the native result as an owning Point, since the pointer is not checked for zero;
  /// a native failure shows up only through the pending exception.
  /// </summary>
  public override Point point_at_parameter(double u, double v) {
    Point ret = new Point(LibGPINVOKE.BSplineSurface_point_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Maps a point back to surface parameters, wrapping the native UV result without a zero check.
  /// </summary>
  public override UV uv_parameter_at_point(Point arg0) {
    UV ret = new UV(LibGPINVOKE.BSplineSurface_uv_parameter_at_point(swigCPtr, Point.getCPtr(arg0)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native degree in u directly, with no change on the managed side.
  /// </summary>
  public int degree_u() {
    int ret = LibGPINVOKE.BSplineSurface_degree_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int degree_v() {
    int ret = LibGPINVOKE.BSplineSurface_degree_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Count of control points along u as reported by native code.
  /// </summary>
  public int num_control_points_u() {
    int ret = LibGPINVOKE.BSplineSurface_num_control_points_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int num_control_points_v() {
    int ret = LibGPINVOKE.BSplineSurface_num_control_points_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning DoubleList around the native u knot vector.
  /// </summary>
  public DoubleList u_knots() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineSurface_u_knots(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning DoubleList around the native v knot vector.
  /// </summary>
  public DoubleList v_knots() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineSurface_v_knots(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns all control points in one owning list.
  /// </summary>
  public PointPtrList control_points_list() {
    PointPtrList ret = new PointPtrList(LibGPINVOKE.BSplineSurface_control_points_list(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns all weights in one owning list.
  /// </summary>
  public DoubleList weights_list() {
    DoubleList ret = new DoubleList(LibGPINVOKE.BSplineSurface_weights_list(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Read straight from the native surface; is_periodic_in_v below works the same way for v.
  /// </summary>
  public bool is_periodic_in_u() {
    bool ret = LibGPINVOKE.BSplineSurface_is_periodic_in_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_periodic_in_v() {
    bool ret = LibGPINVOKE.BSplineSurface_is_periodic_in_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native answer on whether the surface is rational, passed through unchanged.
  /// </summary>
  public bool is_rational() {
    bool ret = LibGPINVOKE.BSplineSurface_is_rational(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three to_nurbs_surface overloads forward tolerance and limitSurface, tolerance only, or
  /// nothing to numbered native functions. Each returns a new owning wrapper, or null for a zero
  /// pointer.
  /// </summary>
  public override BSplineSurface to_nurbs_surface(double tolerance, bool limitSurface) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_to_nurbs_surface__SWIG_0(swigCPtr, tolerance, limitSurface);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards tolerance only.
  /// </summary>
  public override BSplineSurface to_nurbs_surface(double tolerance) {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_to_nurbs_surface__SWIG_1(swigCPtr, tolerance);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards no arguments, so native code supplies the settings.
  /// </summary>
  public override BSplineSurface to_nurbs_surface() {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_to_nurbs_surface__SWIG_2(swigCPtr);
    BSplineSurface ret = (cPtr == global::System.IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps the result as a plain Surface, so callers need cast to get back the B-spline members.
  /// </summary>
  public override Surface flip_normal_direction() {
    global::System.IntPtr cPtr = LibGPINVOKE.BSplineSurface_flip_normal_direction(swigCPtr);
    Surface ret = (cPtr == global::System.IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
