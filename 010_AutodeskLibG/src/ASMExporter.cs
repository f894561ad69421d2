/*
 * Sends a GeometryList to native export routines through static methods. Depending on the
 * overload, the result goes to a file named by a UByteList, comes back as a string, or comes back
 * as a new UByteList. Instances hold only a native handle, released by Dispose or the finalizer,
 * and none of the static methods use it. Every method except extract_body rethrows a pending
 * native error before returning.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class ASMExporter : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ASMExporter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ASMExporter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ASMExporter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The disposing flag is ignored. The lock, the zero-handle check and the ownership flag together
  /// keep delete_ASMExporter to at most one call.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_ASMExporter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static void export_geometry(UByteList filename, GeometryList objects_to_export, double scale_factor) {
    LibGPINVOKE.ASMExporter_export_geometry__SWIG_0(UByteList.getCPtr(filename), GeometryList.getCPtr(objects_to_export), scale_factor);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This overload also passes units_mm to the native export along with scale_factor; no conversion
  /// is done here.
  /// </summary>
  public static void export_geometry(UByteList filename, GeometryList objects_to_export, double units_mm, double scale_factor) {
    LibGPINVOKE.ASMExporter_export_geometry__SWIG_1(UByteList.getCPtr(filename), GeometryList.getCPtr(objects_to_export), units_mm, scale_factor);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static string export_geometry(GeometryList objects_to_export, double scale_factor) {
    string ret = LibGPINVOKE.ASMExporter_export_geometry__SWIG_2(GeometryList.getCPtr(objects_to_export), scale_factor);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The buffer is wrapped with cMemoryOwn true, so the caller takes ownership of the returned
  /// UByteList.
  /// </summary>
  public static UByteList export_geometry_as_buffer(GeometryList objects_to_export, double scale_factor) {
    UByteList ret = new UByteList(LibGPINVOKE.ASMExporter_export_geometry_as_buffer(GeometryList.getCPtr(objects_to_export), scale_factor), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native pointer as is, without wrapping it in a managed object and without the
  /// pending-exception check the other methods make.
  /// </summary>
  public static IntPtr extract_body(Geometry geometry, double scale_factor) {
    IntPtr ret = LibGPINVOKE.ASMExporter_extract_body(Geometry.getCPtr(geometry), scale_factor);
    return ret;
  }

  public ASMExporter() : this(LibGPINVOKE.new_ASMExporter(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
