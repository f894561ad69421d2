/*
 * Reads the settings of a native symmetry object: one boolean per axis, a radial flag and a radial
 * face count. Each is one native call followed by a check that rethrows any pending native error.
 * The only constructor is internal, so instances come from other code in the assembly. Disposal
 * frees this class's handle before passing on to DSObject.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The symmetry a T-spline surface is built with: axial about any of x, y and z, or radial.
/// </summary>
public class TSplineInitialSymmetry : DSObject {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The DSObject base is always handed ownership of the upcast pointer; cMemoryOwn covers only
  /// this class's handle.
  /// </summary>
  internal TSplineInitialSymmetry(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.TSplineInitialSymmetry_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TSplineInitialSymmetry obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_TSplineInitialSymmetry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  public bool x_axis() {
    bool ret = LibGPINVOKE.TSplineInitialSymmetry_x_axis(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool y_axis() {
    bool ret = LibGPINVOKE.TSplineInitialSymmetry_y_axis(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool z_axis() {
    bool ret = LibGPINVOKE.TSplineInitialSymmetry_z_axis(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool is_radial() {
    bool ret = LibGPINVOKE.TSplineInitialSymmetry_is_radial(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The count comes back from the native call unchanged, with no check here against is_radial.
  /// </summary>
  public int radial_symmetry_faces() {
    int ret = LibGPINVOKE.TSplineInitialSymmetry_radial_symmetry_faces(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
