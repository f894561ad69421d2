/*
 * Wraps a native point as a Geometry. It offers factories from two or three coordinates, a checked
 * cast, coordinate reads, vector arithmetic and projection onto other geometry. Methods that
 * return points or vectors wrap a new native pointer as an owning object, or give null when it is
 * zero. It holds a base handle that it always owns and a handle of its own, owned per the
 * constructor flag.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native point.
/// </summary>
public class Point : Geometry {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal Point(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Point_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Point obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Point(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public static Point by_coordinates(double x, double y, double z) {
    // The two overloads call separate native entry points. C# overload resolution picks the
    // two-argument one when no z is given.
    IntPtr cPtr = LibGPINVOKE.Point_by_coordinates__SWIG_0(x, y, z);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Point by_coordinates(double x, double y) {
    IntPtr cPtr = LibGPINVOKE.Point_by_coordinates__SWIG_1(x, y);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Point cast(Geometry arg0) {
    IntPtr cPtr = LibGPINVOKE.Point_cast(Geometry.getCPtr(arg0));
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double x() {
    // Each coordinate is a separate native call, so reading x, y and z costs three calls and three
    // error checks.
    double ret = LibGPINVOKE.Point_x(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double y() {
    double ret = LibGPINVOKE.Point_y(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double z() {
    double ret = LibGPINVOKE.Point_z(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point add(Vector vec) {
    // Builds its result as a new owning wrapper and leaves this wrapper's handle as it is. A null
    // vector is sent as a zero handle.
    IntPtr cPtr = LibGPINVOKE.Point_add(swigCPtr, Vector.getCPtr(vec));
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point subtract(Vector vec) {
    IntPtr cPtr = LibGPINVOKE.Point_subtract(swigCPtr, Vector.getCPtr(vec));
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector as_vector() {
    // Gives a new Vector wrapper owned by the caller, or null for a zero pointer.
    IntPtr cPtr = LibGPINVOKE.Point_as_vector(swigCPtr);
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public GeometryList project(Geometry base_geometry, Vector direction) {
    // The result is always wrapped and is never null, so check its contents rather than the
    // reference.
    GeometryList ret = new GeometryList(LibGPINVOKE.Point_project(swigCPtr, Geometry.getCPtr(base_geometry), Vector.getCPtr(direction)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
