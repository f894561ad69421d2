/*
 * Wraps a native three-component vector that is also a GraphicItem. The constructor hands an
 * upcast pointer to the base with ownership set to true and keeps the original pointer for its own
 * calls. Static factories and most instance operations return new owned Vector wrappers.
 * normalize, multiply_by and set_length instead change this vector in place. Each native call is
 * followed by a rethrow of any exception LibGPINVOKE reports as pending.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class Vector : GraphicItem {
  /// <summary>
  /// Pointer used for Vector calls; it is distinct from the upcast pointer held by GraphicItem.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Separate from the base's ownership flag, so this class deletes its own pointer while the base
  /// handles the upcast one.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Vector_SWIGSmartPtrUpcast converts the pointer before the base sees it. The base always
  /// receives true, whatever cMemoryOwn is.
  /// </summary>
  internal Vector(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Vector_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Vector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Releases the Vector pointer first, then lets GraphicItem release its own, both under one lock.
  /// A second call finds a zero handle and goes straight to the base.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Vector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Reads each component with a native call. String.Format uses the current culture, so 1, 2.5 and
  /// 0 give "1,2.5,0" where the decimal separator is a point, but "1,2,5,0" where it is a comma.
  /// </summary>
  public override string ToString() {
    return String.Format("{0},{1},{2}", x(), y(), z());
  }

  /// <summary>
  /// Returns null when the native cast yields a zero pointer, instead of throwing; a non-null
  /// result owns its native object.
  /// </summary>
  public static Vector cast(DSObject arg0) {
    IntPtr cPtr = LibGPINVOKE.Vector_cast(DSObject.getCPtr(arg0));
    Vector ret = (cPtr == IntPtr.Zero) ? null : new Vector(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each axis call builds a new owned vector, so every call allocates a native object the caller
  /// should dispose.
  /// </summary>
  public static Vector x_axis() {
    Vector ret = new Vector(LibGPINVOKE.Vector_x_axis(), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector y_axis() {
    Vector ret = new Vector(LibGPINVOKE.Vector_y_axis(), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector z_axis() {
    Vector ret = new Vector(LibGPINVOKE.Vector_z_axis(), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three overloads map to distinct native factories. The two-argument form passes no z, and
  /// the four-argument form forwards the normalized flag unchanged.
  /// </summary>
  public static Vector by_coordinates(double x, double y, double z) {
    Vector ret = new Vector(LibGPINVOKE.Vector_by_coordinates__SWIG_0(x, y, z), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector by_coordinates(double x, double y) {
    Vector ret = new Vector(LibGPINVOKE.Vector_by_coordinates__SWIG_1(x, y), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector by_coordinates(double x, double y, double z, bool normalized) {
    Vector ret = new Vector(LibGPINVOKE.Vector_by_coordinates__SWIG_2(x, y, z, normalized), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null start or end is passed to native code as a zero handle.
  /// </summary>
  public static Vector by_two_points(Point start, Point end) {
    Vector ret = new Vector(LibGPINVOKE.Vector_by_two_points(Point.getCPtr(start), Point.getCPtr(end)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// scale and rotate are static and take the source vector as ptr; each returns a new owned vector
  /// and leaves ptr as it was.
  /// </summary>
  public static Vector scale(Vector ptr, double factor) {
    Vector ret = new Vector(LibGPINVOKE.Vector_scale__SWIG_0(Vector.getCPtr(ptr), factor), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector scale(Vector ptr, double x, double y, double z) {
    Vector ret = new Vector(LibGPINVOKE.Vector_scale__SWIG_1(Vector.getCPtr(ptr), x, y, z), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Vector rotate(Vector ptr, Vector axis, double degrees) {
    Vector ret = new Vector(LibGPINVOKE.Vector_rotate__SWIG_0(Vector.getCPtr(ptr), Vector.getCPtr(axis), degrees), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload passes a Plane handle in place of an axis vector to a separate native routine.
  /// </summary>
  public static Vector rotate(Vector ptr, Plane origin, double degrees) {
    Vector ret = new Vector(LibGPINVOKE.Vector_rotate__SWIG_1(Vector.getCPtr(ptr), Plane.getCPtr(origin), degrees), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double x() {
    double ret = LibGPINVOKE.Vector_x(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double y() {
    double ret = LibGPINVOKE.Vector_y(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double z() {
    double ret = LibGPINVOKE.Vector_z(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Changes this vector in place; normalized below leaves it unchanged and returns a new vector.
  /// </summary>
  public void normalize() {
    LibGPINVOKE.Vector_normalize(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vector normalized() {
    Vector ret = new Vector(LibGPINVOKE.Vector_normalized(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// cross, add, subtract, multiply and divide each return a new owned vector; dot and the angle
  /// methods return plain values.
  /// </summary>
  public Vector cross(Vector v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_cross(swigCPtr, Vector.getCPtr(v)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double dot(Vector v) {
    double ret = LibGPINVOKE.Vector_dot(swigCPtr, Vector.getCPtr(v));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_parallel(Vector v) {
    bool ret = LibGPINVOKE.Vector_is_parallel(swigCPtr, Vector.getCPtr(v));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector add(Vector v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_add(swigCPtr, Vector.getCPtr(v)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector subtract(Vector v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_subtract(swigCPtr, Vector.getCPtr(v)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector multiply(Vector v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_multiply__SWIG_0(swigCPtr, Vector.getCPtr(v)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector multiply(double v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_multiply__SWIG_1(swigCPtr, v), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mutates this vector through its own handle, unlike multiply, which returns a new vector.
  /// </summary>
  public void multiply_by(double v) {
    LibGPINVOKE.Vector_multiply_by(swigCPtr, v);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vector divide(Vector v) {
    Vector ret = new Vector(LibGPINVOKE.Vector_divide__SWIG_0(swigCPtr, Vector.getCPtr(v)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector divide(double n) {
    Vector ret = new Vector(LibGPINVOKE.Vector_divide__SWIG_1(swigCPtr, n), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vector reverse() {
    Vector ret = new Vector(LibGPINVOKE.Vector_reverse(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double length() {
    double ret = LibGPINVOKE.Vector_length(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// length and get_length call different native entry points; set_length writes back through the
  /// same handle.
  /// </summary>
  public double get_length() {
    double ret = LibGPINVOKE.Vector_get_length(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_length(double newLength) {
    LibGPINVOKE.Vector_set_length(swigCPtr, newLength);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public double angle_to(Vector vector) {
    double ret = LibGPINVOKE.Vector_angle_to__SWIG_0(swigCPtr, Vector.getCPtr(vector));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload forwards a reference vector to a separate native routine from the
  /// single-argument form.
  /// </summary>
  public double angle_to(Vector vector, Vector refVector) {
    double ret = LibGPINVOKE.Vector_angle_to__SWIG_1(swigCPtr, Vector.getCPtr(vector), Vector.getCPtr(refVector));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double angle_with_vector(Vector vector) {
    double ret = LibGPINVOKE.Vector_angle_with_vector(swigCPtr, Vector.getCPtr(vector));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public double angle_about_axis(Vector vector, Vector refVector) {
    double ret = LibGPINVOKE.Vector_angle_about_axis(swigCPtr, Vector.getCPtr(vector), Vector.getCPtr(refVector));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The comparison runs entirely in native code; the managed side applies no tolerance of its own.
  /// </summary>
  public bool is_almost_equal_to(Vector vector) {
    bool ret = LibGPINVOKE.Vector_is_almost_equal_to(swigCPtr, Vector.getCPtr(vector));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
