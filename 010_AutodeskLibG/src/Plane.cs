/*
 * Wraps a native plane as a Geometry, built from an origin, a normal and an x axis, or cast from
 * another Geometry. Each accessor asks native code for a point or vector and wraps it as an owning
 * object. Every call therefore makes a fresh wrapper that the caller may dispose, and offset
 * likewise returns a new Plane wrapper.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native plane: an origin and a normal, with the x axis that fixes its frame.
/// </summary>
public class Plane : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base Geometry gets the upcast pointer and always owns it. This class owns its own pointer
  /// only when cMemoryOwn is true, and Dispose releases the derived pointer first, then the base.
  /// </summary>
  internal Plane(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Plane_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Plane obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Plane(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public static Plane by_origin_normal_x_axis(Point origin, Vector normal, Vector x_axis) {
    // Null arguments are sent as zero handles, and a zero pointer back from native code becomes
    // null.
    IntPtr cPtr = LibGPINVOKE.Plane_by_origin_normal_x_axis(Point.getCPtr(origin), Vector.getCPtr(normal), Vector.getCPtr(x_axis));
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Plane cast(Geometry arg0) {
    // Returns null when native code gives a zero pointer, so callers should test the result before
    // use.
    IntPtr cPtr = LibGPINVOKE.Plane_cast(Geometry.getCPtr(arg0));
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point origin() {
    IntPtr cPtr = LibGPINVOKE.Plane_origin(swigCPtr);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector normal() {
    IntPtr cPtr = LibGPINVOKE.Plane_normal(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector x_axis() {
    IntPtr cPtr = LibGPINVOKE.Plane_x_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector y_axis() {
    // Read from native code like x_axis, as a separate call returning its own owning Vector
    // wrapper.
    IntPtr cPtr = LibGPINVOKE.Plane_y_axis(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Plane offset(double dist) {
    // The distance is passed through unchanged. The result is a separate owning wrapper, or null
    // for a zero pointer.
    IntPtr cPtr = LibGPINVOKE.Plane_offset(swigCPtr, dist);
    Plane ret = (cPtr == IntPtr.Zero) ? null : new Plane(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
