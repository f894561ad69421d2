/*
 * Wraps a native box solid so managed code can create one from three lengths or two corners,
 * downcast a Geometry to it, and read its three dimensions. The handle rules match the other
 * wrappers: factories return null on a zero native pointer and otherwise an owning Cuboid, every
 * native call is followed by a pending-exception check, and Dispose releases this class's handle
 * before calling Solid's Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class Cuboid : Solid {
  /// <summary>
  /// Solid receives the upcast pointer and always owns it, while swigCMemOwnDerived separately
  /// decides whether this wrapper deletes the native object.
  /// </summary>
  internal Cuboid(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Cuboid_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Cuboid obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock makes Dispose calls run one at a time. A repeated call skips the delete but still
    // reaches base.Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Cuboid(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  public static Cuboid cast(Geometry arg0) {
IntPtr cPtr = LibGPINVOKE.Cuboid_cast(Geometry.getCPtr(arg0));
    // A zero result gives null. Callers must test for it before use.
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static Cuboid by_lengths(double width, double length, double hheight) {
// The three by_lengths overloads each map to a separate native entry. This one takes only the
// three lengths.
IntPtr cPtr = LibGPINVOKE.Cuboid_by_lengths__SWIG_0(width, length, hheight);
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static Cuboid by_lengths(CoordinateSystem center_cs, double w, double l, double h) {
IntPtr cPtr = LibGPINVOKE.Cuboid_by_lengths__SWIG_1(CoordinateSystem.getCPtr(center_cs), w, l, h);
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static Cuboid by_lengths(Point origin, double w, double l, double h) {
IntPtr cPtr = LibGPINVOKE.Cuboid_by_lengths__SWIG_2(Point.getCPtr(origin), w, l, h);
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public static Cuboid by_corners(Point low_point, Point high_point) {
// Both corners are passed as handles, and a null corner becomes a zero pointer.
IntPtr cPtr = LibGPINVOKE.Cuboid_by_corners(Point.getCPtr(low_point), Point.getCPtr(high_point));
    Cuboid ret = (cPtr == IntPtr.Zero) ? null : new Cuboid(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double length() {
    // The three getters read the native box and throw any pending native error before returning
    // the value.
    double ret = LibGPINVOKE.Cuboid_length(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double width() {
    double ret = LibGPINVOKE.Cuboid_width(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }


  public double height() {
    double ret = LibGPINVOKE.Cuboid_height(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
