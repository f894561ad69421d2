/*
 * Wraps a native SubDivisionMesh as managed Geometry, forwarding each call through LibGPINVOKE and
 * rethrowing any pending native exception afterwards. Ownership mirrors other geometry wrappers:
 * the base class owns an upcast handle, and this class owns its own handle according to
 * cMemoryOwn. Query methods copy vertices, colours, normals, face indices and edges into owned
 * list wrappers. Update methods push new data plus a subdivision level to native code and return
 * its success flag. The convert methods produce Surface or Solid wrappers, or null on a zero
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class SubDivisionMesh : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base Geometry always owns the upcast pointer, while this class's own handle is deleted
  /// only when cMemoryOwn was true.
  /// </summary>
  internal SubDivisionMesh(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.SubDivisionMesh_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SubDivisionMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SubDivisionMesh() {
    Dispose();
  }

  public override void Dispose() {
    // Serializes Dispose on this instance; clearing the flag before delete_SubDivisionMesh and
    // zeroing the handle make repeat calls skip the native delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_SubDivisionMesh(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base cleanup runs on every Dispose call, including repeat calls, so Geometry releases its
      // upcast handle independently.
      base.Dispose();
    }
  }

  public static SubDivisionMesh cast(Geometry arg0) {
    // A zero pointer from the native cast becomes null, so callers test the result to learn
    // whether arg0 was a SubDivisionMesh.
    IntPtr cPtr = LibGPINVOKE.SubDivisionMesh_cast(Geometry.getCPtr(arg0));
    SubDivisionMesh ret = (cPtr == IntPtr.Zero) ? null : new SubDivisionMesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointList get_vertices() {
    // Wraps the native list without a zero check and takes ownership of it; each call builds a new
    // list.
    PointList ret = new PointList(LibGPINVOKE.SubDivisionMesh_get_vertices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ColorList get_vertex_colors() {
    ColorList ret = new ColorList(LibGPINVOKE.SubDivisionMesh_get_vertex_colors(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectorList get_vertex_normals() {
    VectorList ret = new VectorList(LibGPINVOKE.SubDivisionMesh_get_vertex_normals(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IntList get_face_indices() {
    // Face indices come back as one flat IntList, and how they group into faces is decided by the
    // native side.
    IntList ret = new IntList(LibGPINVOKE.SubDivisionMesh_get_face_indices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int num_result_vertices() {
    // The count is read directly from native code, without building the PointList that
    // get_result_vertices would allocate.
    int ret = LibGPINVOKE.SubDivisionMesh_num_result_vertices(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointList get_result_vertices() {
    PointList ret = new PointList(LibGPINVOKE.SubDivisionMesh_get_result_vertices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int num_result_faces() {
    // Like num_result_vertices, this returns a plain count and allocates no index list.
    int ret = LibGPINVOKE.SubDivisionMesh_num_result_faces(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IntList get_result_face_indices() {
    IntList ret = new IntList(LibGPINVOKE.SubDivisionMesh_get_result_face_indices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public LineList get_edges() {
    LineList ret = new LineList(LibGPINVOKE.SubDivisionMesh_get_edges(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double surface_area() {
    // The area is computed by native code and returned unchecked; no validation happens in this
    // wrapper.
    double ret = LibGPINVOKE.SubDivisionMesh_surface_area(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_closed() {
    bool ret = LibGPINVOKE.SubDivisionMesh_is_closed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double volume() {
    // The volume is returned as computed natively; is_closed is a separate call and is not checked
    // before it.
    double ret = LibGPINVOKE.SubDivisionMesh_volume(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool update_by_vertices_face_indices(PointList vertices, IntList faceIndices, int subDLevel) {
    // Replaces the mesh's vertices and faces; subDLevel is forwarded without any range check, and
    // false reports a native failure.
    bool ret = LibGPINVOKE.SubDivisionMesh_update_by_vertices_face_indices(swigCPtr, PointList.getCPtr(vertices), IntList.getCPtr(faceIndices), subDLevel);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool update_subdmesh_colors(PointList vertices, VectorList normals, ColorList colors, IntList faceIndices, int subDLevel) {
    // This overload resends geometry, normals and colours together, while the two overloads below
    // change only colours or only normals.
    bool ret = LibGPINVOKE.SubDivisionMesh_update_subdmesh_colors__SWIG_0(swigCPtr, PointList.getCPtr(vertices), VectorList.getCPtr(normals), ColorList.getCPtr(colors), IntList.getCPtr(faceIndices), subDLevel);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool update_subdmesh_colors(ColorList colors) {
    // Sends only a new colour list and leaves the vertices, faces and subdivision level as they
    // are.
    bool ret = LibGPINVOKE.SubDivisionMesh_update_subdmesh_colors__SWIG_1(swigCPtr, ColorList.getCPtr(colors));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool update_subdmesh_normals(VectorList normals) {
    // Sends only a new normal list; the result is the native success flag.
    bool ret = LibGPINVOKE.SubDivisionMesh_update_subdmesh_normals(swigCPtr, VectorList.getCPtr(normals));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Surface convert_to_surface(bool bConvertAsSmooth) {
    // bConvertAsSmooth is forwarded unchanged, and a zero pointer from native code becomes null.
    IntPtr cPtr = LibGPINVOKE.SubDivisionMesh_convert_to_surface(swigCPtr, bConvertAsSmooth);
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Solid convert_to_solid(bool bConvertAsSmooth) {
    // Works like convert_to_surface but wraps the result as a Solid, so callers must also handle
    // null.
    IntPtr cPtr = LibGPINVOKE.SubDivisionMesh_convert_to_solid(swigCPtr, bConvertAsSmooth);
    Solid ret = (cPtr == IntPtr.Zero) ? null : new Solid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string as_string() {
    // Overrides the Geometry text form with the native SubDivisionMesh description.
    string ret = LibGPINVOKE.SubDivisionMesh_as_string(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
