/*
 * Turns external data into a GeometryList through static native calls. The input can be a SAT file
 * named by a UByteList, a JSON solid-definition string, or a SAB byte buffer. The file and buffer
 * forms pass a scale factor and a millimetres-per-unit value through unchanged. Each returned list
 * is wrapped as owned by the caller, and any pending native error is rethrown before the list is
 * returned.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class ASMImporter : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ASMImporter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ASMImporter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ASMImporter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_ASMImporter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// The filename is a byte list rather than a string. A null UByteList reaches native code as a
  /// zero handle through getCPtr.
  /// </summary>
  public static GeometryList load_sat(UByteList filename, double scaleFactor, double mm_per_unit) {
    GeometryList ret = new GeometryList(LibGPINVOKE.ASMImporter_load_sat(UByteList.getCPtr(filename), scaleFactor, mm_per_unit), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static GeometryList from_solid_def(string solid_def_json) {
    GeometryList ret = new GeometryList(LibGPINVOKE.ASMImporter_from_solid_def(solid_def_json), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static GeometryList deserialize_from_sab(UByteList buffer, double scale_factor, double mm_per_unit) {
    GeometryList ret = new GeometryList(LibGPINVOKE.ASMImporter_deserialize_from_sab(UByteList.getCPtr(buffer), scale_factor, mm_per_unit), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ASMImporter() : this(LibGPINVOKE.new_ASMImporter(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
