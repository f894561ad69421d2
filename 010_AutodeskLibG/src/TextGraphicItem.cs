/*
 * Wraps a native text graphic item one level above GraphicItem, exposing text, height and
 * placement queries as virtual methods that Text overrides with its own entry points. It keeps its
 * own handle and ownership flag, while its base always owns the pointer given by
 * TextGraphicItem_SWIGSmartPtrUpcast; Dispose frees this level first, then defers to GraphicItem.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class TextGraphicItem : GraphicItem {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal TextGraphicItem(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TextGraphicItem_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TextGraphicItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Clearing the flag before delete_TextGraphicItem and zeroing the handle keep repeated Dispose
  /// calls from deleting twice.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TextGraphicItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public virtual string text() {
    string ret = LibGPINVOKE.TextGraphicItem_text(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double height() {
    double ret = LibGPINVOKE.TextGraphicItem_height(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a non-owning list wrapper (false), so disposing the result leaves the native list
  /// alone.
  /// </summary>
  public virtual DoubleList position() {
    DoubleList ret = new DoubleList(LibGPINVOKE.TextGraphicItem_position(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DoubleList baseline() {
    DoubleList ret = new DoubleList(LibGPINVOKE.TextGraphicItem_baseline(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DoubleList ascent() {
    DoubleList ret = new DoubleList(LibGPINVOKE.TextGraphicItem_ascent(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides GraphicItem's check by asking the native item itself, then rethrows any pending
  /// native error.
  /// </summary>
  public override bool is_text() {
    bool ret = LibGPINVOKE.TextGraphicItem_is_text(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
