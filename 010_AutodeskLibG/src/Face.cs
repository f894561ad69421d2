/*
 * Gives topological queries on a native face: its edges, vertices, loops, underlying surface and
 * owning geometry. List results are always wrapped, while single-object results become null for a
 * zero pointer, and every call ends with a check that throws a pending native error. The face
 * keeps its own handle and passes the upcast handle to DSObject, which frees it after this class
 * frees its own.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a face of a kernel body: its surface, its bounding loops, edges and vertices.
/// </summary>
public class Face : DSObject {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of swigCPtr only; DSObject always owns the upcast handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Face(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Face_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Face obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Face(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public EdgeList edges() {
    // Returns a new EdgeList each time, so calling edges twice gives two lists, each to be
    // disposed.
    EdgeList ret = new EdgeList(LibGPINVOKE.Face_edges(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VertexList vertices() {
    VertexList ret = new VertexList(LibGPINVOKE.Face_vertices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, with the face passed as pThis; a null face reaches the native call as a zero handle.
  /// </summary>
  public static LoopList loops(Face pThis) {
    LoopList ret = new LoopList(LibGPINVOKE.Face_loops(Face.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Surface surface_geometry() {
    IntPtr cPtr = LibGPINVOKE.Face_surface_geometry(swigCPtr);
    // Always a plain Surface wrapper, whatever kind of surface the face lies on.
    Surface ret = (cPtr == IntPtr.Zero) ? null : new Surface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Geometry parent() {
    IntPtr cPtr = LibGPINVOKE.Face_parent(swigCPtr);
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
