/*
 * Holds a native localization object behind a handle and offers static calls through LibGPINVOKE
 * to set the locale directory and language code and to read the language back. After each native
 * call, any pending exception is retrieved and rethrown.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class Localization : IDisposable {
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

  internal Localization(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef keeps this wrapper reachable while the pointer is passed to native code.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Localization obj) {
    // A null wrapper maps to a zero handle.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Localization() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// An owning wrapper clears ownership, then throws, keeping its handle; a second call only zeroes
  /// the handle.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  public static void initialize(string locale_dir) {
    LibGPINVOKE.Localization_initialize(locale_dir);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void set_language(string lang_code) {
    LibGPINVOKE.Localization_set_language(lang_code);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public static string get_language() {
    string ret = LibGPINVOKE.Localization_get_language();
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
