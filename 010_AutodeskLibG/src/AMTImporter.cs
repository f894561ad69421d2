/*
 * Wraps a native importer object in a managed handle and exposes a static import_file that returns
 * a MeshList created with ownership for the caller. After the native call, any error held in
 * LibGPINVOKE.SWIGPendingException is rethrown as a managed exception.
 */
namespace Autodesk.LibG {
using System;
using System.Runtime.InteropServices;

public class AMTImporter : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal AMTImporter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(AMTImporter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~AMTImporter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// This runs once per handle. Zeroing swigCPtr makes a later Dispose, or a finalizer after
  /// Dispose, skip the body. The native delete happens only if swigCMemOwn was still set.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_AMTImporter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static MeshList import_file(string file_name) {
    MeshList ret = new MeshList(LibGPINVOKE.AMTImporter_import_file(file_name), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public AMTImporter() : this(LibGPINVOKE.new_AMTImporter(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
