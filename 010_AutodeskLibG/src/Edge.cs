/*
 * Gives topological queries on a native edge: its curve, start and end vertices, adjacent faces,
 * coedges and owning geometry. Each query passes the edge handle to a native function and wraps
 * what comes back in a new owning wrapper, returning null for a zero pointer where the result is a
 * single object. The edge keeps its own handle and passes the upcast handle to DSObject, which
 * frees it after this class frees its own.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps an edge of a kernel body: its curve, its end vertices, the faces it bounds and its coedges.
/// </summary>
public class Edge : DSObject {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of swigCPtr alone; DSObject is always told it owns the upcast handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Edge(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Edge_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Edge obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Edge(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Curve curve_geometry() {
    IntPtr cPtr = LibGPINVOKE.Edge_curve_geometry(swigCPtr);
    // Always a plain Curve wrapper, whatever kind of curve the edge lies on.
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public FaceList adjacent_faces() {
    // Unlike the single-object queries this never yields null: a zero pointer would still be
    // wrapped, giving a list whose Dispose does nothing.
    FaceList ret = new FaceList(LibGPINVOKE.Edge_adjacent_faces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vertex start_vertex() {
    IntPtr cPtr = LibGPINVOKE.Edge_start_vertex(swigCPtr);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vertex end_vertex() {
    IntPtr cPtr = LibGPINVOKE.Edge_end_vertex(swigCPtr);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, taking the edge as pThis; a null edge reaches the native call as a zero handle.
  /// </summary>
  public static CoEdgeList co_edges(Edge pThis) {
    CoEdgeList ret = new CoEdgeList(LibGPINVOKE.Edge_co_edges(Edge.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Geometry parent() {
    IntPtr cPtr = LibGPINVOKE.Edge_parent(swigCPtr);
    // The owner comes back as a base Geometry wrapper, not as its concrete type.
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
