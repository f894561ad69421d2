/*
 * Wraps a native text object so managed code can build, query, move and convert it through
 * LibGPINVOKE entry points. Each instance holds its own native handle and ownership flag, while
 * the base chain receives an upcast pointer that it always owns; Dispose releases this level and
 * then hands on to the base. Factories and calls share one pattern: call native code, wrap any
 * non-zero pointer, then rethrow an exception the native side left pending. List results differ in
 * ownership: position, baseline and ascent return non-owning lists, and to_curves returns an
 * owning one.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Text : TextGraphicItem {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer from Text_SWIGSmartPtrUpcast and always owns it (true), whereas
  /// cMemoryOwn only decides whether this level deletes cPtr in Dispose.
  /// </summary>
  internal Text(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.Text_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so native calls receive IntPtr.Zero for a missing
  /// argument.
  /// </summary>
  internal static HandleRef getCPtr(Text obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on the instance; the flag is cleared before delete_Text so a second Dispose
  /// cannot delete again, and the handle is zeroed so later calls pass IntPtr.Zero. base.Dispose
  /// runs every time, even when this level was already released.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_Text(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Asks the native side to view arg0 as Text; a zero result yields null, otherwise a new owning
  /// wrapper. The pending check runs after wrapping, so a native error still surfaces as an
  /// exception.
  /// </summary>
  public static Text cast(DSObject arg0) {
    IntPtr cPtr = LibGPINVOKE.Text_cast(DSObject.getCPtr(arg0));
    Text ret = (cPtr == IntPtr.Zero) ? null : new Text(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Text by_point(Point point, string text, double height) {
    IntPtr cPtr = LibGPINVOKE.Text_by_point__SWIG_0(Point.getCPtr(point), text, height);
    Text ret = (cPtr == IntPtr.Zero) ? null : new Text(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the _SWIG_1 entry point, which takes no height argument, unlike the overload above.
  /// </summary>
  public static Text by_point(Point point, string text) {
    IntPtr cPtr = LibGPINVOKE.Text_by_point__SWIG_1(Point.getCPtr(point), text);
    Text ret = (cPtr == IntPtr.Zero) ? null : new Text(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Text by_coordinate_system(CoordinateSystem cs, string text, double height) {
    IntPtr cPtr = LibGPINVOKE.Text_by_coordinate_system__SWIG_0(CoordinateSystem.getCPtr(cs), text, height);
    Text ret = (cPtr == IntPtr.Zero) ? null : new Text(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Text by_coordinate_system(CoordinateSystem cs, string text) {
    IntPtr cPtr = LibGPINVOKE.Text_by_coordinate_system__SWIG_1(CoordinateSystem.getCPtr(cs), text);
    Text ret = (cPtr == IntPtr.Zero) ? null : new Text(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// init_with_text and update_with_text pass identical arguments to separate native entry points
  /// and act on this instance's existing handle instead of returning a new wrapper.
  /// </summary>
  public void init_with_text(string text, CoordinateSystem cs, int orientation, double height) {
    LibGPINVOKE.Text_init_with_text(swigCPtr, text, CoordinateSystem.getCPtr(cs), orientation, height);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void update_with_text(string text, CoordinateSystem cs, int orientation, double height) {
    LibGPINVOKE.Text_update_with_text(swigCPtr, text, CoordinateSystem.getCPtr(cs), orientation, height);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The list wrapper is created with ownership false, so disposing it does not free the native
  /// list.
  /// </summary>
  public override DoubleList position() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Text_position(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DoubleList baseline() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Text_baseline(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override DoubleList ascent() {
    DoubleList ret = new DoubleList(LibGPINVOKE.Text_ascent(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new owning CoordinateSystem wrapper, or null when the native side returns a zero
  /// pointer.
  /// </summary>
  public CoordinateSystem cs() {
    IntPtr cPtr = LibGPINVOKE.Text_cs(swigCPtr);
    CoordinateSystem ret = (cPtr == IntPtr.Zero) ? null : new CoordinateSystem(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string text() {
    string ret = LibGPINVOKE.Text_text(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override double height() {
    double ret = LibGPINVOKE.Text_height(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void translate(double x, double y, double z) {
    LibGPINVOKE.Text_translate(swigCPtr, x, y, z);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The transform is an opaque wrapper; only its raw handle is passed through.
  /// </summary>
  public override void transform(SWIGTYPE_p_ASM__transf cs) {
    LibGPINVOKE.Text_transform(swigCPtr, SWIGTYPE_p_ASM__transf.getCPtr(cs));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike position, this list is owned by its wrapper (true) and is freed when that wrapper is
  /// disposed.
  /// </summary>
  public CurveList to_curves() {
    CurveList ret = new CurveList(LibGPINVOKE.Text_to_curves(swigCPtr), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string text_bytes() {
    string ret = LibGPINVOKE.Text_text_bytes(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
