/*
 * Holds a native settings object made by the static make method, which passes its nine arguments
 * straight to the native side in order. The wrapper owns the result, and Dispose or the finalizer
 * deletes it once.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Settings of a T-spline match to other geometry.
/// </summary>
public class TSplineMatchParameters : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before the native delete, so a second Dispose, or the finalizer after it, frees
  /// nothing more.
  /// </summary>
  protected bool swigCMemOwn;

  internal TSplineMatchParameters(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineMatchParameters obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TSplineMatchParameters() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_TSplineMatchParameters(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// No argument is checked here, so ranges such as a negative step count or tolerance are left to
  /// the native side; a zero pointer back gives null.
  /// </summary>
  public static TSplineMatchParameters make(int continuity, bool use_arclength, bool use_refinement, int num_refinement_steps, double refinement_tolerance, bool use_propagation, double width_of_propagation, double scale, bool flip_source_target_alignment) {
    IntPtr cPtr = LibGPINVOKE.TSplineMatchParameters_make(continuity, use_arclength, use_refinement, num_refinement_steps, refinement_tolerance, use_propagation, width_of_propagation, scale, flip_source_target_alignment);
    TSplineMatchParameters ret = (cPtr == IntPtr.Zero) ? null : new TSplineMatchParameters(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
