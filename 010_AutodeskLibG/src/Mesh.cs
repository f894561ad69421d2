/*
 * Wraps a native mesh object behind a handle and forwards every operation to a LibGPINVOKE entry
 * point. Static factories and the instance operations that return a Mesh wrap the returned pointer
 * in a new owning Mesh, or return null when the pointer is zero. Queries return either a plain
 * value or a list wrapper that owns its native result. After each native call the
 * pending-exception slot is checked and rethrown on the managed side, so errors surface only once
 * the call has returned. Dispose or the finalizer deletes the native object at most once, and only
 * when this wrapper owns it.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

/**
* <span class="script name">Mesh</span><span class="sub short">Represents a io_three.mesh object that has vertex and face data and method for interacting with them.</span><span class="sub long">The faces that describe the mesh are triangular. Each face consists of three vertices and the normal to the face.</span>
*/

public class Mesh : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper; HandleRef keeps the wrapper from being collected
  /// while a native call that receives it is still running. It is reset to a zero handle on
  /// release.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; a wrapper built with false only borrows
  /// the pointer and never deletes it.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Internal only: takes an existing native pointer, and cMemoryOwn decides whether Dispose will
  /// delete it. Each factory and operation in this class passes true for a freshly returned
  /// pointer.
  /// </summary>
  internal Mesh(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls the handle to pass; a null Mesh becomes a zero handle instead of a
  /// NullReferenceException, so getCPtr(null) yields HandleRef(null, IntPtr.Zero).
  /// </summary>
  internal static HandleRef getCPtr(Mesh obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose() was never called, since Dispose suppresses finalization.
  /// </summary>
  ~Mesh() {
    Dispose(false);
  }

  /// <summary>
  /// Frees the native memory now rather than at some later finalization.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    // The native object is already released, so finalization is suppressed and cannot repeat the
    // release.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The body does the same work whether reached from Dispose() or from the finalizer. Repeated
  /// calls are harmless: the first zeroes the handle, and later calls fail the non-zero test and do
  /// nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    // Serializes concurrent Dispose calls on the same wrapper so the delete cannot run twice.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // Ownership is cleared before the delete, so the wrapper is already marked non-owning
          // even if delete_Mesh throws.
          swigCMemOwnBase = false;
          LibGPINVOKE.delete_Mesh(swigCPtr);
        }
        // Zeroing happens for owned and borrowed pointers alike, so a disposed wrapper no longer
        // refers to any native object.
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  //! Default constructor
  /*!
   Returns an empty mesh
  */
  public Mesh() : this(LibGPINVOKE.new_Mesh(), true) {
    // The native constructor reports failure through the pending-exception slot, so this check
    // runs only after the chained constructor has already wrapped the pointer.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  //! Create a mesh by verts
  /*!
   \verbatim embed:rst
   *Parameters:*
      * **vertices**: (doubleArray) - vertices of the mesh``
   \endverbatim

   \verbatim embed:rst
   *Returns:* Mesh object made from verticess
   \endverbatim
  */
  public static Mesh by_vertices(DoubleList verts) {
    // verts is passed as a flat DoubleList; a null list reaches native code as a zero handle
    // through getCPtr.
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_by_vertices(DoubleList.getCPtr(verts));
    // A zero pointer from native code yields null rather than an empty Mesh, so callers must test
    // the result.
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    // Checked after wrapping: if an exception is pending it is thrown and ret is dropped, leaving
    // its release to the finalizer.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  //! Create mesh by verts and indicies
  /*!
   \verbatim embed:rst
   *Parameters:*
      * **vertices**: (doubleArray) - vertices of the mesh
      * **indices**: (integerArray) - indicies describing the faces of the mesh``
   \endverbatim

   \verbatim embed:rst
   *Returns:* Mesh object made from verticess
   \endverbatim
  */
  public static Mesh by_vertices_and_indices(DoubleList vertices, SizeTList indices) {
    // The indices list is forwarded next to the vertex list unchanged; how the two lists pair up
    // is left to native code.
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_by_vertices_and_indices(DoubleList.getCPtr(vertices), SizeTList.getCPtr(indices));
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  //! Create mesh by verts, indices and quads
  /*!
   \verbatim embed:rst
   *Parameters:*
      * **vertices**: (doubleArray) - vertices of the mesh
      * **indices**: (integerArray) - indicies describing the faces of the mesh
	  * **quads**: (integerArray) - quad pairs``
   \endverbatim

   \verbatim embed:rst
   *Returns:* Mesh object made from verticess
   \endverbatim
  */
  public static Mesh by_vertices_and_indices_quadpairs(DoubleList vertices, SizeTList indices, SizeTList quadPairs) {
    // Same as by_vertices_and_indices with a third SizeTList, quadPairs, forwarded as is;
    // quad_pairs() returns a list of the same type.
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_by_vertices_and_indices_quadpairs(DoubleList.getCPtr(vertices), SizeTList.getCPtr(indices), SizeTList.getCPtr(quadPairs));
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Widths and division counts are forwarded as given; no range check happens here, so zero or
  /// negative values reach native code.
  /// </summary>
  public static Mesh plane(double xWidth, double yWidth, int xDivisions, int yDivisions) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_plane(xWidth, yWidth, xDivisions, yDivisions);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three sizes and three division counts are forwarded in the order shown; as with plane, nothing
  /// is validated on the managed side.
  /// </summary>
  public static Mesh cuboid(double length, double width, double height, int xDivisions, int yDivisions, int zDivisions) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_cuboid(length, width, height, xDivisions, yDivisions, zDivisions);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// radius, divisions and icosphere are forwarded untouched; a zero pointer back gives null.
  /// </summary>
  public static Mesh sphere(double radius, int divisions, bool icosphere) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_sphere(radius, divisions, icosphere);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// cap is forwarded with the two radii, height and divisions; a null result means the native call
  /// returned no mesh.
  /// </summary>
  public static Mesh cone(double baseRadius, double topRadius, double height, int divisions, bool cap) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_cone(baseRadius, topRadius, height, divisions, cap);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// polycurve goes through PolyCurve.getCPtr, so a null curve becomes a zero handle; the direction
  /// is given as three separate components rather than a vector type.
  /// </summary>
  public static Mesh extrude_polycurve(PolyCurve polycurve, double height, double xVec, double yVec, double zVec, bool cap) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_extrude_polycurve(PolyCurve.getCPtr(polycurve), height, xVec, yVec, zVec, cap);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The counts and measurements below return the native value directly with no null case; an
  /// exception pending after the call replaces the result.
  /// </summary>
  public int vertex_count() {
    int ret = LibGPINVOKE.Mesh_vertex_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int edge_count() {
    int ret = LibGPINVOKE.Mesh_edge_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int triangle_count() {
    int ret = LibGPINVOKE.Mesh_triangle_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The wrapper caches nothing, so each call asks the native object again.
  /// </summary>
  public bool is_quad() {
    bool ret = LibGPINVOKE.Mesh_is_quad(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like area() below, this returns the native double unchanged; no units or tolerances are
  /// applied in C#.
  /// </summary>
  public double volume() {
    double ret = LibGPINVOKE.Mesh_volume(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double area() {
    double ret = LibGPINVOKE.Mesh_area(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList vertices() {
    // The returned DoubleList owns its native buffer (true), so disposing it frees the data;
    // unlike the Mesh-returning methods there is no zero-pointer check, so a list wrapper is
    // always returned.
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_vertices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList edges() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_edges(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangles() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_triangles(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangle_normals() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_triangle_normals(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangles_and_normals() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_triangles_and_normals(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList vertex_normals() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_vertex_normals(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Index results come back as a caller-owned SizeTList, the same list type the index-based
  /// factories accept.
  /// </summary>
  public SizeTList triangle_ids() {
    SizeTList ret = new SizeTList(LibGPINVOKE.Mesh_triangle_ids(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SizeTList quad_pairs() {
    SizeTList ret = new SizeTList(LibGPINVOKE.Mesh_quad_pairs(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangle_centroids() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_triangle_centroids(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no parameters, so the result depends only on this mesh's handle; it is another
  /// caller-owned DoubleList.
  /// </summary>
  public DoubleList strength_analysis() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_strength_analysis(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The only query here that returns a FloatList; the caller owns it like the other lists.
  /// </summary>
  public FloatList bounding_box() {
    FloatList ret = new FloatList(LibGPINVOKE.Mesh_bounding_box(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SizeTList vertex_indices_by_tri() {
    SizeTList ret = new SizeTList(LibGPINVOKE.Mesh_vertex_indices_by_tri(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Mesh boolean_union(Mesh tool) {
    // tool goes through Mesh.getCPtr, so a null tool is sent as a zero handle; the result is a new
    // owning Mesh, or null for a zero pointer. Difference and intersection below behave the same
    // way.
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_boolean_union(swigCPtr, Mesh.getCPtr(tool));
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Mesh boolean_difference(Mesh tool) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_boolean_difference(swigCPtr, Mesh.getCPtr(tool));
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Mesh boolean_intersection(Mesh tool) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_boolean_intersection(swigCPtr, Mesh.getCPtr(tool));
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// repair, close_cracks and make_watertight each return a separate Mesh wrapper that must be
  /// disposed independently of this one.
  /// </summary>
  public Mesh repair() {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_repair(swigCPtr);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Mesh close_cracks() {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_close_cracks(swigCPtr);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Mesh make_watertight() {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_make_watertight(swigCPtr);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// All five parameters are forwarded as given; holeCount is an int, while the sizes and
  /// resolutions are doubles.
  /// </summary>
  public Mesh make_hollow(int holeCount, double holeRadius, double wallThickness, double solidResolution, double meshResolution) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_make_hollow(swigCPtr, holeCount, holeRadius, wallThickness, solidResolution, meshResolution);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Five doubles are forwarded in the order base height, base diameter, post diameter, tip height,
  /// tip diameter, with no checks in C#.
  /// </summary>
  public Mesh generate_support(double baseHeight, double baseDiameter, double postDiameter, double tipHeight, double tipDiameter) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_generate_support(swigCPtr, baseHeight, baseDiameter, postDiameter, tipHeight, tipDiameter);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// triangleCount is a double here and is passed to native code without conversion.
  /// </summary>
  public Mesh reduce(double triangleCount) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_reduce(swigCPtr, triangleCount);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no parameters; the result is a separate owning Mesh or null.
  /// </summary>
  public Mesh remesh() {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_remesh(swigCPtr);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// scale is a single double passed unchanged; the result is a new wrapper, not this one.
  /// </summary>
  public Mesh smooth(double scale) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_smooth(swigCPtr, scale);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The plane is given as an origin and a normal, three components each, followed by makeSolid;
  /// none of them is normalized or checked in C#.
  /// </summary>
  public Mesh plane_cut(double origin_x, double origin_y, double origin_z, double normal_x, double normal_y, double normal_z, bool makeSolid) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_plane_cut(swigCPtr, origin_x, origin_y, origin_z, normal_x, normal_y, normal_z, makeSolid);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Arguments go in the order point x, y, z, then direction x, y, z; the result is a caller-owned
  /// DoubleList.
  /// </summary>
  public DoubleList point_project(double pt_x, double pt_y, double pt_z, double dir_x, double dir_y, double dir_z) {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_point_project(swigCPtr, pt_x, pt_y, pt_z, dir_x, dir_y, dir_z), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList point_nearest(double pt_x, double pt_y, double pt_z) {
    DoubleList ret = new DoubleList(LibGPINVOKE.Mesh_point_nearest(swigCPtr, pt_x, pt_y, pt_z), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a DoubleListList, a list of lists, owned by the caller; the six plane values are
  /// passed with the origin first, then the normal.
  /// </summary>
  public DoubleListList polyline_intersection(double plane_origin_x, double plane_origin_y, double plane_origin_z, double plane_normal_x, double plane_normal_y, double plane_normal_z) {
    DoubleListList ret = new DoubleListList(LibGPINVOKE.Mesh_polyline_intersection(swigCPtr, plane_origin_x, plane_origin_y, plane_origin_z, plane_normal_x, plane_normal_y, plane_normal_z), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The root and the normal are forwarded as six separate doubles; the result is a new owning Mesh
  /// or null.
  /// </summary>
  public Mesh mirror(double root_x, double root_y, double root_z, double normal_x, double normal_y, double normal_z) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_mirror(swigCPtr, root_x, root_y, root_z, normal_x, normal_y, normal_z);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// degrees is passed last, after the three axis components; no conversion to radians happens in
  /// C#.
  /// </summary>
  public Mesh rotate(double axis_x, double axis_y, double axis_z, double degrees) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_rotate(swigCPtr, axis_x, axis_y, axis_z, degrees);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Uniform overload; it calls a different native entry point (Mesh_scale__SWIG_0) from the
  /// three-axis overload below.
  /// </summary>
  public Mesh scale(double amount) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_scale__SWIG_0(swigCPtr, amount);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Per-axis overload; passing one value three times is still a separate native call from
  /// scale(amount).
  /// </summary>
  public Mesh scale(double x_amount, double y_amount, double z_amount) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_scale__SWIG_1(swigCPtr, x_amount, y_amount, z_amount);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Offset overload taking three components, sent to Mesh_translate__SWIG_0.
  /// </summary>
  public Mesh translate(double x, double y, double z) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_translate__SWIG_0(swigCPtr, x, y, z);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Direction-and-distance overload; dist follows the three direction components, and the
  /// direction is not normalized in C#.
  /// </summary>
  public Mesh translate(double dir_x, double dir_y, double dir_z, double dist) {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_translate__SWIG_1(swigCPtr, dir_x, dir_y, dir_z, dist);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a separately owned Mesh wrapper; disposing either wrapper leaves the other's handle
  /// untouched.
  /// </summary>
  public Mesh clone_mesh() {
    global::System.IntPtr cPtr = LibGPINVOKE.Mesh_clone_mesh(swigCPtr);
    Mesh ret = (cPtr == global::System.IntPtr.Zero) ? null : new Mesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
