/*
 * Wraps a native topological vertex and returns its point, its adjacent edges and faces, and its
 * parent geometry, each as a new owning wrapper. Dispose releases this level's handle before the
 * base's upcast handle.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native topological vertex.
/// </summary>
public class Vertex : DSObject {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal Vertex(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Vertex_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vertex obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Vertex(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// This method and the two adjacency queries are virtual, so derived vertex types can override
  /// them; parent is not virtual.
  /// </summary>
  public virtual Point point_geometry() {
    IntPtr cPtr = LibGPINVOKE.Vertex_point_geometry(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual EdgeList adjacent_edges() {
    // The edge list is wrapped without a null check, and the new EdgeList owns it.
    EdgeList ret = new EdgeList(LibGPINVOKE.Vertex_adjacent_edges(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual FaceList adjacent_faces() {
    FaceList ret = new FaceList(LibGPINVOKE.Vertex_adjacent_faces(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Geometry parent() {
    IntPtr cPtr = LibGPINVOKE.Vertex_parent(swigCPtr);
    // Returned as a plain Geometry wrapper; a zero pointer gives null.
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
