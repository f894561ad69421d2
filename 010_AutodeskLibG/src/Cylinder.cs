/*
 * Wraps a native cylinder built from a coordinate system with a radius and height, or cast from
 * other geometry, and reads its radius. The wrapper keeps its own handle and hands an upcast
 * handle to the Cone base, so disposal frees the cylinder handle first and then runs the base
 * chain.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native cylinder: a cone whose start and end radii are equal.
/// </summary>
public class Cylinder : Cone {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of swigCPtr only; the base is always told it owns the upcast handle, whatever
  /// cMemoryOwn says.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal Cylinder(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Cylinder_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Cylinder obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Cylinder(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs inside the same lock, which this thread can re-enter, so every level is released in
      // one pass; a repeated call finds this handle already zero.
      base.Dispose(disposing);
    }
  }

  public static Cylinder by_radius_height(CoordinateSystem cs, double radius, double height) {
    IntPtr cPtr = LibGPINVOKE.Cylinder_by_radius_height(CoordinateSystem.getCPtr(cs), radius, height);
    Cylinder ret = (cPtr == IntPtr.Zero) ? null : new Cylinder(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public new static Cylinder cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Cylinder_cast(Geometry.getCPtr(arg0));
    // Null when the native cast returns no pointer; the new modifier hides the inherited cast, so
    // the static type named in the call decides which one runs.
    Cylinder ret = (cPtr == IntPtr.Zero) ? null : new Cylinder(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double radius() {
    double ret = LibGPINVOKE.Cylinder_radius(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
