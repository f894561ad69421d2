/*
 * Wraps a native topology object as Geometry, keeping a derived handle beside the upcast one given
 * to the base. vertices, edges and faces are static and take the topology as an argument, so a
 * null pThis is passed on as a zero handle; each returns a new list wrapper that owns its native
 * list. Repair wraps its result as a plain Geometry owning the returned pointer, or returns null
 * when that pointer is zero.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Topology : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal
  new
  static HandleRef getCPtr(Topology obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected
  override
  void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Topology(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Base disposal runs after the derived handle is released, even if this one was already
      // zero.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// The base always owns the upcast pointer; cMemoryOwn decides only whether delete_Topology runs
  /// for the derived one.
  /// </summary>
  internal Topology(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Topology_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override string type_name() {
    string ret = LibGPINVOKE.Topology_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static VertexList vertices(Topology pThis) {
    VertexList ret = new VertexList(LibGPINVOKE.Topology_vertices(Topology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static EdgeList edges(Topology pThis) {
    EdgeList ret = new EdgeList(LibGPINVOKE.Topology_edges(Topology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static FaceList faces(Topology pThis) {
    FaceList ret = new FaceList(LibGPINVOKE.Topology_faces(Topology.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Geometry Repair() {
    IntPtr cPtr = LibGPINVOKE.Topology_Repair(swigCPtr);
    Geometry ret = (cPtr == IntPtr.Zero) ? null : new Geometry(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
