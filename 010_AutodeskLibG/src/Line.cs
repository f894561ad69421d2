/*
 * Wraps a native line as a Curve. Static factories build one from two points or from a start, a
 * direction and a length, and a cast produces one from any Geometry; instance calls read its
 * direction or move its ends. Each wrapper holds two handles: the base class gets the pointer
 * upcast for Curve and always owns it, while this class owns its own pointer only when the
 * constructor flag says so.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native straight line segment.
/// </summary>
public class Line : Curve {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal Line(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Line_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Line obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Line(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The derived pointer is released first, and then the base releases its own handle, both
      // under the same lock.
      base.Dispose(disposing);
    }
  }

  public static Line by_start_point_end_point(Point start, Point end) {
    // Null points are sent as zero handles. A zero pointer from native code becomes null rather
    // than a Line.
    IntPtr cPtr = LibGPINVOKE.Line_by_start_point_end_point(Point.getCPtr(start), Point.getCPtr(end));
    Line ret = (cPtr == IntPtr.Zero) ? null : new Line(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Line by_start_point_direction_length(Point start, Vector direction, double length) {
    IntPtr cPtr = LibGPINVOKE.Line_by_start_point_direction_length(Point.getCPtr(start), Vector.getCPtr(direction), length);
    Line ret = (cPtr == IntPtr.Zero) ? null : new Line(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hides the inherited cast. A zero pointer from native code comes back as null, so callers
  /// should test the result.
  /// </summary>
  public new static Line cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Line_cast(Geometry.getCPtr(arg0));
    Line ret = (cPtr == IntPtr.Zero) ? null : new Line(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector direction() {
    IntPtr cPtr = LibGPINVOKE.Line_direction(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Acts on this line through its own handle and returns nothing, unlike the factories, which
  /// return new Line wrappers.
  /// </summary>
  public void update_with_start_point_end_point(Point start, Point end) {
    LibGPINVOKE.Line_update_with_start_point_end_point(swigCPtr, Point.getCPtr(start), Point.getCPtr(end));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
