/*
 * Wraps a native coedge handle reached through LibGPINVOKE. Each navigation method calls the
 * native function, wraps a non-zero pointer in a new wrapper that owns it, and returns null for a
 * zero pointer. It then rethrows any exception the native side left pending. Disposal deletes the
 * native coedge only when this wrapper owns it, then passes on to the DSObject disposal.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a coedge: the use of an edge by one loop, linked to its neighbours in the loop and to its partner on the adjacent face.
/// </summary>
public class CoEdge : DSObject {
  /// <summary>
  /// This is the handle for the derived type; the base class is given its own handle, upcast in the
  /// constructor.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// The base is always constructed with ownership true; this flag decides only whether
  /// delete_CoEdge runs.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal CoEdge(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.CoEdge_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CoEdge obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      // Zeroing the handle after deletion makes a second Dispose skip this part, while
      // base.Dispose still runs on every call.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_CoEdge(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public CoEdge previous() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_previous(swigCPtr);
    // Each call makes a new wrapper that owns the returned pointer, so repeated calls give
    // distinct objects for the same coedge.
    CoEdge ret = (cPtr == IntPtr.Zero) ? null : new CoEdge(cPtr, true);
    // The pending check runs after wrapping, so on failure the wrapper just built is dropped
    // without being returned.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CoEdge next() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_next(swigCPtr);
    CoEdge ret = (cPtr == IntPtr.Zero) ? null : new CoEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CoEdge partner() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_partner(swigCPtr);
    CoEdge ret = (cPtr == IntPtr.Zero) ? null : new CoEdge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Edge edge() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_edge(swigCPtr);
    Edge ret = (cPtr == IntPtr.Zero) ? null : new Edge(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Loop loop() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_loop(swigCPtr);
    Loop ret = (cPtr == IntPtr.Zero) ? null : new Loop(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vertex start_vertex() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_start_vertex(swigCPtr);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vertex end_vertex() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_end_vertex(swigCPtr);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool reversed() {
    bool ret = LibGPINVOKE.CoEdge_reversed(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Curve parameter_curve() {
    IntPtr cPtr = LibGPINVOKE.CoEdge_parameter_curve(swigCPtr);
    Curve ret = (cPtr == IntPtr.Zero) ? null : new Curve(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
