/*
 * Wraps a native polygon mesh as a Geometry subclass, forwarding factories, queries and
 * translation through LibGPINVOKE. Each instance keeps its own handle to the native mesh, while
 * the base class receives an upcast pointer. Dispose releases the derived handle and then
 * delegates to the base. Native errors recorded during a call are rethrown afterwards through
 * SWIGPendingException. The factories and cast return null when the native side hands back a zero
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {
public class PolyMesh : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always given ownership of the upcast pointer, while cMemoryOwn only controls
  /// whether this class deletes its own handle.
  /// </summary>
  internal PolyMesh(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.PolyMesh_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PolyMesh obj) {
    return (obj == null) ? new HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_PolyMesh(swigCPtr);
        }
        swigCPtr = new HandleRef(null, System.IntPtr.Zero);
      }
      // Runs after the derived handle is cleared and inside the same lock, so both handles are
      // released in one pass.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns null when the native cast yields a zero pointer, so callers must check the result
  /// before use.
  /// </summary>
  public static PolyMesh cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.PolyMesh_cast(Geometry.getCPtr(arg0));
    PolyMesh ret = (cPtr == System.IntPtr.Zero) ? null : new PolyMesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PolyMesh by_vertices(PointList vertices) {
    IntPtr cPtr = LibGPINVOKE.PolyMesh_by_vertices(PointList.getCPtr(vertices));
    PolyMesh ret = (cPtr == System.IntPtr.Zero) ? null : new PolyMesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static PolyMesh by_points_face_indices(PointList vertices, IndexGroupList indices) {
    IntPtr cPtr = LibGPINVOKE.PolyMesh_by_points_face_indices(PointList.getCPtr(vertices), IndexGroupList.getCPtr(indices));
    PolyMesh ret = (cPtr == System.IntPtr.Zero) ? null : new PolyMesh(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string type_name() {
    string ret = LibGPINVOKE.PolyMesh_type_name(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void translate(double x, double y, double z) {
    LibGPINVOKE.PolyMesh_translate(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public PointPtrList vertex_positions() {
    // The returned list wrapper is created with ownership set, with no zero-pointer check.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PolyMesh_vertex_positions(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VectorPtrList vertex_normals() {
    VectorPtrList ret = new VectorPtrList(LibGPINVOKE.PolyMesh_vertex_normals(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IndexGroupPtrList face_indices() {
    IndexGroupPtrList ret = new IndexGroupPtrList(LibGPINVOKE.PolyMesh_face_indices(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The copy is wrapped as a TransformableItem rather than a PolyMesh, so callers get the base
  /// wrapper type.
  /// </summary>
  public override TransformableItem clone() {
    IntPtr cPtr = LibGPINVOKE.PolyMesh_clone(swigCPtr);
    TransformableItem ret = (cPtr == System.IntPtr.Zero) ? null : new TransformableItem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
