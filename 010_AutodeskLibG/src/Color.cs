/*
 * Manages a native RGBA colour through a handle: the constructors create it natively, the setters
 * and getters forward one byte channel at a time to it, and disposal or finalization frees it
 * once. Ownership is tracked in swigCMemOwn, so only wrappers that own their native object delete
 * it.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

public class Color : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so subclasses can see whether this wrapper owns the native colour; cleared before
  /// deletion to prevent a double free.
  /// </summary>
  protected bool swigCMemOwn;

  internal Color(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Color obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: frees an owned native colour if Dispose was never called.
  /// </summary>
  ~Color() {
    Dispose(false);
  }

  /// <summary>
  /// Suppressing finalization afterwards keeps the finalizer from running a second, redundant
  /// release.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locks the instance; after the first pass the handle is zero, so repeated calls do nothing.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_Color(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Chains to the internal constructor first, so if the native call reported an error the object
  /// already holds the handle when the exception is thrown, and its finalizer can still release it.
  /// </summary>
  public Color() : this(LibGPINVOKE.new_Color__SWIG_0(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Byte parameters restrict each channel to 0–255 before anything reaches native code.
  /// </summary>
  public Color(byte r, byte g, byte b, byte a) : this(LibGPINVOKE.new_Color__SWIG_1(r, g, b, a), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_rgba(byte r, byte g, byte b, byte a) {
    LibGPINVOKE.Color_set_rgba(swigCPtr, r, g, b, a);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_to_default_point_color() {
    LibGPINVOKE.Color_set_to_default_point_color(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_r(byte r) {
    LibGPINVOKE.Color_set_r(swigCPtr, r);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_g(byte g) {
    LibGPINVOKE.Color_set_g(swigCPtr, g);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_b(byte b) {
    LibGPINVOKE.Color_set_b(swigCPtr, b);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_a(byte a) {
    LibGPINVOKE.Color_set_a(swigCPtr, a);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each getter reads one channel from the native colour; a pending native error is thrown before
  /// the value is returned.
  /// </summary>
  public byte r() {
    byte ret = LibGPINVOKE.Color_r(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte g() {
    byte ret = LibGPINVOKE.Color_g(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte b() {
    byte ret = LibGPINVOKE.Color_b(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte a() {
    byte ret = LibGPINVOKE.Color_a(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
