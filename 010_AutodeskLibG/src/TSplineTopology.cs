/*
 * Exposes the topology of a native T-spline surface: element counts, lookups by index, and lists
 * of vertices, edges and faces sorted into kinds. The counts are instance methods on this
 * wrapper's own handle. The queries are static and take the topology as pThis, which is passed as
 * a zero handle when it is null. Each query wraps the native result in a new wrapper that owns it,
 * and every call checks SWIGPendingException afterwards so native errors are rethrown in .NET. The
 * decomposed_* methods instead fill lists that the caller supplies.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Topology of a T-spline surface.
/// </summary>
public class TSplineTopology : Topology {
  private HandleRef swigCPtr;
  /// <summary>
  /// This is the ownership flag for the handle held at this level. It is kept apart from the base
  /// class's own flag, so each level deletes only its own native reference.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives an upcast pointer to the same object and always owns it. This class keeps
  /// the original pointer and owns it only when cMemoryOwn is true.
  /// </summary>
  internal TSplineTopology(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineTopology_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineTopology obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases this level's handle first and then lets the base release its upcast handle. Both
  /// steps run under the same lock, so two concurrent Dispose calls cannot interleave.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineTopology(swigCPtr);
        }
        // The handle is zeroed even when it is not owned, so later calls treat this level as
        // already released.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Counts are unsigned and are read from the native object on each call; they are not cached.
  /// </summary>
  public uint vertices_count() {
    uint ret = LibGPINVOKE.TSplineTopology_vertices_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint edges_count() {
    uint ret = LibGPINVOKE.TSplineTopology_edges_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint faces_count() {
    uint ret = LibGPINVOKE.TSplineTopology_faces_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList regular_vertices(TSplineTopology pThis) {
    // The result is always a new list wrapper that owns the native list. There is no null check,
    // and disposing the wrapper releases the native list.
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_regular_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList star_point_vertices(TSplineTopology pThis) {
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_star_point_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList t_point_vertices(TSplineTopology pThis) {
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_t_point_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList non_manifold_vertices(TSplineTopology pThis) {
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_non_manifold_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList border_vertices(TSplineTopology pThis) {
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_border_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineVertexList inner_vertices(TSplineTopology pThis) {
    TSplineVertexList ret = new TSplineVertexList(LibGPINVOKE.TSplineTopology_inner_vertices(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sorts the vertices into the seven lists passed in, using one native call; a null list is
  /// passed as a zero handle. Unlike the single-kind queries above, this method returns nothing and
  /// creates no new wrappers.
  /// </summary>
  public static void decomposed_vertices(TSplineTopology pThis, TSplineVertexList all, TSplineVertexList regular, TSplineVertexList star_points, TSplineVertexList t_points, TSplineVertexList non_manifold, TSplineVertexList border, TSplineVertexList inner) {
    LibGPINVOKE.TSplineTopology_decomposed_vertices(TSplineTopology.getCPtr(pThis), TSplineVertexList.getCPtr(all), TSplineVertexList.getCPtr(regular), TSplineVertexList.getCPtr(star_points), TSplineVertexList.getCPtr(t_points), TSplineVertexList.getCPtr(non_manifold), TSplineVertexList.getCPtr(border), TSplineVertexList.getCPtr(inner));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static TSplineVertex vertex_by_index(TSplineTopology pThis, int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineTopology_vertex_by_index(TSplineTopology.getCPtr(pThis), index);
    // A zero native pointer comes back as null instead of a wrapper. Otherwise the new
    // TSplineVertex owns its handle.
    TSplineVertex ret = (cPtr == IntPtr.Zero) ? null : new TSplineVertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineEdge edge_by_index(TSplineTopology pThis, int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineTopology_edge_by_index(TSplineTopology.getCPtr(pThis), index);
    // The same null rule as in vertex_by_index applies to edges here and to faces below.
    TSplineEdge ret = (cPtr == IntPtr.Zero) ? null : new TSplineEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineFace face_by_index(TSplineTopology pThis, int index) {
    IntPtr cPtr = LibGPINVOKE.TSplineTopology_face_by_index(TSplineTopology.getCPtr(pThis), index);
    TSplineFace ret = (cPtr == IntPtr.Zero) ? null : new TSplineFace(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineEdgeList non_manifold_edges(TSplineTopology pThis) {
    // Like the vertex queries, each edge query returns a new owning TSplineEdgeList, which is
    // never null.
    TSplineEdgeList ret = new TSplineEdgeList(LibGPINVOKE.TSplineTopology_non_manifold_edges(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineEdgeList border_edges(TSplineTopology pThis) {
    TSplineEdgeList ret = new TSplineEdgeList(LibGPINVOKE.TSplineTopology_border_edges(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineEdgeList inner_edges(TSplineTopology pThis) {
    TSplineEdgeList ret = new TSplineEdgeList(LibGPINVOKE.TSplineTopology_inner_edges(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fills the four caller-supplied edge lists in one native call. They are passed in the order
  /// all, non_manifold, border, inner.
  /// </summary>
  public static void decomposed_edges(TSplineTopology pThis, TSplineEdgeList all, TSplineEdgeList non_manifold, TSplineEdgeList border, TSplineEdgeList inner) {
    LibGPINVOKE.TSplineTopology_decomposed_edges(TSplineTopology.getCPtr(pThis), TSplineEdgeList.getCPtr(all), TSplineEdgeList.getCPtr(non_manifold), TSplineEdgeList.getCPtr(border), TSplineEdgeList.getCPtr(inner));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static TSplineFaceList regular_faces(TSplineTopology pThis) {
    // Face queries follow the same pattern, and each returns a new owning TSplineFaceList.
    TSplineFaceList ret = new TSplineFaceList(LibGPINVOKE.TSplineTopology_regular_faces(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineFaceList n_gon_faces(TSplineTopology pThis) {
    TSplineFaceList ret = new TSplineFaceList(LibGPINVOKE.TSplineTopology_n_gon_faces(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineFaceList inner_faces(TSplineTopology pThis) {
    TSplineFaceList ret = new TSplineFaceList(LibGPINVOKE.TSplineTopology_inner_faces(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TSplineFaceList border_faces(TSplineTopology pThis) {
    TSplineFaceList ret = new TSplineFaceList(LibGPINVOKE.TSplineTopology_border_faces(TSplineTopology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fills five caller-supplied face lists in one native call. A null argument reaches the native
  /// side as a zero handle, and any native failure is rethrown only after the call returns.
  /// </summary>
  public static void decomposed_faces(TSplineTopology pThis, TSplineFaceList all, TSplineFaceList regular, TSplineFaceList n_gon, TSplineFaceList border, TSplineFaceList inner) {
    LibGPINVOKE.TSplineTopology_decomposed_faces(TSplineTopology.getCPtr(pThis), TSplineFaceList.getCPtr(all), TSplineFaceList.getCPtr(regular), TSplineFaceList.getCPtr(n_gon), TSplineFaceList.getCPtr(border), TSplineFaceList.getCPtr(inner));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
