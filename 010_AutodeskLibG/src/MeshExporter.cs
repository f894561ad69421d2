/*
 * Wraps a native exporter object and exposes one static call that sends a file name and a list of
 * meshes to native code and returns its string result. Instances own their native object and
 * release it through Dispose or the finalizer, in the same way Mesh does.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {
public class MeshExporter : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected here, unlike Mesh's private flag, so a subclass can read or change ownership.
  /// </summary>
  protected bool swigCMemOwn;

  internal MeshExporter(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MeshExporter obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~MeshExporter() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          LibGPINVOKE.delete_MeshExporter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Static, so no exporter instance is needed; meshes goes through MeshList.getCPtr, and the
  /// returned string comes straight from native code.
  /// </summary>
  public static string export_meshes(string filename, MeshList meshes) {
    string ret = LibGPINVOKE.MeshExporter_export_meshes(filename, MeshList.getCPtr(meshes));
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates an owning wrapper; a pending native error is thrown after the pointer has been
  /// wrapped.
  /// </summary>
  public MeshExporter() : this(LibGPINVOKE.new_MeshExporter(), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
