/*
 * Wraps a native poly-surface object for .NET: each instance holds a handle to the native pointer,
 * and every method forwards to a LibGPINVOKE entry point with that handle. Pointer results are
 * wrapped in new managed objects that own their native memory. Factories and most casts return
 * null when the native side yields a zero pointer. After each native call the method checks
 * SWIGPendingException and rethrows any error raised on the native side. Dispose releases this
 * class's pointer before the Surface base releases its upcast pointer.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class PolySurface : Surface {
  /// <summary>
  /// Handle to this object's own native pointer; HandleRef keeps the wrapper from being collected
  /// while a native call that uses it is still running. Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete its native pointer on Dispose; it is separate from the
  /// ownership flag that the base class keeps for its upcast pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true, whatever cMemoryOwn says;
  /// only this class's own deletion follows cMemoryOwn. Factories in this file always pass true, so
  /// the caller owns what they return.
  /// </summary>
  internal PolySurface(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.PolySurface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so a null argument reaches the native call as a zero
  /// pointer instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(PolySurface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock, so two Dispose calls cannot interleave, and it can run more than once: the
  /// second call finds a zero handle and only calls the base again.
  /// </summary>
  protected override void Dispose(bool disposing) 
  {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so a repeat call cannot delete the same pointer
          // twice.
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_PolySurface(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the memory, so later calls on
        // this instance pass a zero pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called inside the lock and after this class has released its pointer, so the derived part
      // is freed before the base part.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Gives a PolySurface view of any Geometry and returns null when the native cast yields a zero
  /// pointer. The result is a new owned wrapper, so disposing it does not dispose arg0.
  /// </summary>
  public static PolySurface cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_cast(Geometry.getCPtr(arg0));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    // The wrapper is built before this check. If the native side set an error, the exception is
    // thrown and the wrapper just built is not returned to the caller.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each by_loft overload calls its own numbered native entry point; which one runs depends only
  /// on the managed argument types.
  /// </summary>
  public static PolySurface by_loft(CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_loft__SWIG_0(CurveList.getCPtr(cross_sections));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PolySurface by_loft(PolyCurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_loft__SWIG_1(PolyCurveList.getCPtr(cross_sections));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Adds one guide curve to the CurveList loft; by_loft_guides below takes several guides as a
  /// CurveList.
  /// </summary>
  public static PolySurface by_loft(CurveList cross_sections, Curve guide_curve) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_loft__SWIG_2(CurveList.getCPtr(cross_sections), Curve.getCPtr(guide_curve));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PolySurface by_loft_guides(CurveList cross_sections, CurveList guide_curves) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_loft_guides(CurveList.getCPtr(cross_sections), CurveList.getCPtr(guide_curves));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The rail comes first and the cross sections second, unlike the loft factories, which take only
  /// cross sections.
  /// </summary>
  public static PolySurface by_sweep(Curve rail, CurveList cross_sections) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_sweep(Curve.getCPtr(rail), CurveList.getCPtr(cross_sections));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Also reached through join below, which joins this surface with a list. Both return null on a
  /// zero pointer.
  /// </summary>
  public static PolySurface by_joined_surfaces(SurfaceList surfaces) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_joined_surfaces(SurfaceList.getCPtr(surfaces));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PolySurface by_solid(Solid source) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_by_solid(Solid.getCPtr(source));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the factories, the point, vector and list results here and below are wrapped without a
  /// zero-pointer check, so they are never null at this level.
  /// </summary>
  public override Point point_at_parameter(double u, double v) {
    Point ret = new Point(LibGPINVOKE.PolySurface_point_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector normal_at_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.PolySurface_normal_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector tangent_at_u_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.PolySurface_tangent_at_u_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Vector tangent_at_v_parameter(double u, double v) {
    Vector ret = new Vector(LibGPINVOKE.PolySurface_tangent_at_v_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// CoordinateSystem results do get a null check, so this method and curvature_at_parameter can
  /// return null.
  /// </summary>
  public override CoordinateSystem coordinate_system_at_parameter(double u, double v) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_coordinate_system_at_parameter(swigCPtr, u, v);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double gaussian_curvature_at_parameter(double u, double v) {
    double ret = LibGPINVOKE.PolySurface_gaussian_curvature_at_parameter(swigCPtr, u, v);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DoubleList principal_curvatures_at_parameter(double u, double v) {
    DoubleList ret = new DoubleList(LibGPINVOKE.PolySurface_principal_curvatures_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectorPtrList principal_directions_at_parameter(double u, double v) {
    VectorPtrList ret = new VectorPtrList(LibGPINVOKE.PolySurface_principal_directions_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override VectorPtrList derivatives_at_parameter(double u, double v) {
    VectorPtrList ret = new VectorPtrList(LibGPINVOKE.PolySurface_derivatives_at_parameter(swigCPtr, u, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned list is a new wrapper that owns its native memory; the caller should dispose it.
  /// </summary>
  public override CurveList perimeter_curves() {
    CurveList ret = new CurveList(LibGPINVOKE.PolySurface_perimeter_curves(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The result is wrapped as a plain Surface, not a PolySurface. A caller that needs PolySurface
  /// methods must pass it through cast to get a PolySurface wrapper.
  /// </summary>
  public override Surface flip_normal_direction() {
    IntPtr cPtr = LibGPINVOKE.PolySurface_flip_normal_direction(swigCPtr);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a CoordinateSystem, not a number; it uses the same null-on-zero rule as
  /// coordinate_system_at_parameter.
  /// </summary>
  public override CoordinateSystem curvature_at_parameter(double u, double v) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_curvature_at_parameter(swigCPtr, u, v);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UV uv_parameter_at_point(Point arg0) {
    UV ret = new UV(LibGPINVOKE.PolySurface_uv_parameter_at_point(swigCPtr, Point.getCPtr(arg0)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double area() {
    double ret = LibGPINVOKE.PolySurface_area(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double perimeter() {
    double ret = LibGPINVOKE.PolySurface_perimeter(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool closed_in_u() {
    bool ret = LibGPINVOKE.PolySurface_closed_in_u(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool closed_in_v() {
    bool ret = LibGPINVOKE.PolySurface_closed_in_v(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The overloads map to separate native entry points. No default tolerance or limitSurface value
  /// is filled in on the managed side; the shorter overloads simply pass fewer arguments.
  /// </summary>
  public override BSplineSurface to_nurbs_surface(double tolerance, bool limitSurface) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_to_nurbs_surface__SWIG_0(swigCPtr, tolerance, limitSurface);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BSplineSurface to_nurbs_surface(double tolerance) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_to_nurbs_surface__SWIG_1(swigCPtr, tolerance);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BSplineSurface to_nurbs_surface() {
    IntPtr cPtr = LibGPINVOKE.PolySurface_to_nurbs_surface__SWIG_2(swigCPtr);
    BSplineSurface ret = (cPtr == IntPtr.Zero) ? null : new BSplineSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a list of surfaces, not a single geometry. The tool is passed as a Geometry handle, so
  /// any Geometry subtype can be given.
  /// </summary>
  public override SurfaceList subtract_from(Geometry tool) {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.PolySurface_subtract_from(swigCPtr, Geometry.getCPtr(tool)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides a Surface member but returns the narrower PolySurface type, as a new owned wrapper
  /// or null.
  /// </summary>
  public override PolySurface join(SurfaceList surfs) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_join(swigCPtr, SurfaceList.getCPtr(surfs));
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// As with flip_normal_direction, the trimmed result is wrapped as a Surface and may be null. The
  /// overload without a tolerance uses its own native entry point.
  /// </summary>
  public override Surface trim_with_edge_loops(PolyCurveList polyCurve, double tolerance) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_trim_with_edge_loops__SWIG_0(swigCPtr, PolyCurveList.getCPtr(polyCurve), tolerance);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Surface trim_with_edge_loops(PolyCurveList polyCurve) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_trim_with_edge_loops__SWIG_1(swigCPtr, PolyCurveList.getCPtr(polyCurve));
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns null when the native side yields no solid; extract_solids returns a list instead and
  /// is never null here.
  /// </summary>
  public Solid to_solid() {
    IntPtr cPtr = LibGPINVOKE.PolySurface_to_solid(swigCPtr);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SolidList extract_solids() {
    SolidList ret = new SolidList(LibGPINVOKE.PolySurface_extract_solids(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The only virtual member this class adds, so a subclass can override how the component surfaces
  /// are listed.
  /// </summary>
  public virtual SurfaceList surfaces() {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.PolySurface_surfaces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override GeometryList explode() {
    GeometryList ret = new GeometryList(LibGPINVOKE.PolySurface_explode(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes a point and a direction to the native call; the line overload below takes a single Line
  /// instead.
  /// </summary>
  public SurfaceList locate_surfaces_by_point(Point point_ptr, Vector direction) {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.PolySurface_locate_surfaces_by_point(swigCPtr, Point.getCPtr(point_ptr), Vector.getCPtr(direction)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SurfaceList locate_surfaces_by_line(Line line_ptr) {
    SurfaceList ret = new SurfaceList(LibGPINVOKE.PolySurface_locate_surfaces_by_line(swigCPtr, Line.getCPtr(line_ptr)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the boundaries as a PolyCurveList, a new owned wrapper that the caller should dispose.
  /// </summary>
  public PolyCurveList unconnected_boundaries() {
    PolyCurveList ret = new PolyCurveList(LibGPINVOKE.PolySurface_unconnected_boundaries(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The counts below are plain ints read straight from the native object; nothing is cached on the
  /// managed side.
  /// </summary>
  public int surface_count() {
    int ret = LibGPINVOKE.PolySurface_surface_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int edge_count() {
    int ret = LibGPINVOKE.PolySurface_edge_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int vertex_count() {
    int ret = LibGPINVOKE.PolySurface_vertex_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds a new PolySurface from the given edges and radius, or returns null on a zero pointer.
  /// </summary>
  public PolySurface fillet(EdgeList edges, double radius) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_fillet(swigCPtr, EdgeList.getCPtr(edges), radius);
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same flow as fillet, but it passes an offset instead of a radius.
  /// </summary>
  public PolySurface chamfer(EdgeList edges, double offset) {
    IntPtr cPtr = LibGPINVOKE.PolySurface_chamfer(swigCPtr, EdgeList.getCPtr(edges), offset);
    PolySurface ret = (cPtr == IntPtr.Zero) ? null : new PolySurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
