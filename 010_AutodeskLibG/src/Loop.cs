/*
 * Wraps a native loop as a DSObject and reads its face, its coedges and whether it is external. It
 * keeps a base handle that it always owns and its own handle, which it owns per the constructor
 * flag. On Dispose it deletes its own pointer before letting the base dispose.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a loop of coedges that bounds a face; the external loop is the face's outer boundary.
/// </summary>
public class Loop : DSObject {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal Loop(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Loop_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Loop obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Loop(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public Face face() {
    IntPtr cPtr = LibGPINVOKE.Loop_face(swigCPtr);
    Face ret = (cPtr == IntPtr.Zero) ? null : new Face(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, taking the loop as a parameter, so a null loop is sent as a zero handle. The result is
  /// always wrapped and is never null, even if native code gives a zero pointer.
  /// </summary>
  public static CoEdgeList co_edges(Loop pThis) {
    CoEdgeList ret = new CoEdgeList(LibGPINVOKE.Loop_co_edges(Loop.getCPtr(pThis)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_external() {
    // Asks native code on every call, so nothing is cached on this wrapper.
    bool ret = LibGPINVOKE.Loop_is_external(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
