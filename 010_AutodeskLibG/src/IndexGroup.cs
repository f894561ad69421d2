/*
 * Wraps a native group of three or four unsigned indices behind a HandleRef. Because it has no
 * wrapper base class, it carries its own finalizer and Dispose pair. Groups come from the
 * by_indices factories or the public constructors, each of which has the native side build the
 * object and wraps it with ownership true. Index values are read and written either through the
 * a()/set_a style methods or through the a_ style properties, which call separate native entry
 * points. count and count_ are split the same way.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class IndexGroup : IDisposable {
  /// <summary>
  /// Handle to the native index group. It is zeroed on Dispose, so any later call passes a null
  /// pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before delete_IndexGroup
  /// runs.
  /// </summary>
  private bool swigCMemOwnBase;

  internal IndexGroup(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IndexGroup obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: runs Dispose(false) when the wrapper was never disposed explicitly, so an
  /// owned native object is still deleted.
  /// </summary>
  ~IndexGroup() {
    Dispose(false);
  }

  /// <summary>
  /// After explicit disposal, suppressing finalization stops the finalizer from running the same
  /// cleanup again.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Locked on this object. The zero-handle check means that reaching this from both Dispose() and
  /// the finalizer deletes the native object at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          LibGPINVOKE.delete_IndexGroup(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Three-index factory that returns an owning wrapper. It has no zero-pointer check, so a zero
  /// native pointer would still become a wrapper.
  /// </summary>
  public static IndexGroup by_indices(uint a, uint b, uint c) {
    IndexGroup ret = new IndexGroup(LibGPINVOKE.IndexGroup_by_indices__SWIG_0(a, b, c), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Four-index overload of the factory, using a separate native entry point.
  /// </summary>
  public static IndexGroup by_indices(uint a, uint b, uint c, uint d) {
    IndexGroup ret = new IndexGroup(LibGPINVOKE.IndexGroup_by_indices__SWIG_1(a, b, c, d), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The chained constructor stores the native pointer with ownership first. The pending-exception
  /// check runs only afterwards, in this body.
  /// </summary>
  public IndexGroup(uint a, uint b, uint c) : this(LibGPINVOKE.new_IndexGroup__SWIG_0(a, b, c), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public IndexGroup(uint a, uint b, uint c, uint d) : this(LibGPINVOKE.new_IndexGroup__SWIG_1(a, b, c, d), true) {
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint a() {
    uint ret = LibGPINVOKE.IndexGroup_a(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_a(uint a) {
    LibGPINVOKE.IndexGroup_set_a(swigCPtr, a);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint b() {
    uint ret = LibGPINVOKE.IndexGroup_b(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_b(uint b) {
    LibGPINVOKE.IndexGroup_set_b(swigCPtr, b);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint c() {
    uint ret = LibGPINVOKE.IndexGroup_c(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_c(uint c) {
    LibGPINVOKE.IndexGroup_set_c(swigCPtr, c);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint d() {
    uint ret = LibGPINVOKE.IndexGroup_d(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_d(uint d) {
    LibGPINVOKE.IndexGroup_set_d(swigCPtr, d);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// count and set_count call IndexGroup_count and IndexGroup_set_count, while the count_ property
  /// uses the __get and __set entry points. Whether these reach the same value is decided on the
  /// native side.
  /// </summary>
  public int count() {
    int ret = LibGPINVOKE.IndexGroup_count(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_count(int count) {
    LibGPINVOKE.IndexGroup_set_count(swigCPtr, count);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual, so a subclass can override it. The string comes straight back from the native call.
  /// </summary>
  public virtual string as_string() {
    string ret = LibGPINVOKE.IndexGroup_as_string(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Property form of the count, backed by its own native getter and setter. Each accessor rethrows
  /// a pending native exception after its call.
  /// </summary>
  public int count_ {
    set {
      LibGPINVOKE.IndexGroup_count__set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = LibGPINVOKE.IndexGroup_count__get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Property forms of the indices a through d. Each get or set is a separate native call, so
  /// reading a_ twice crosses into native code twice.
  /// </summary>
  public uint a_ {
    set {
      LibGPINVOKE.IndexGroup_a__set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = LibGPINVOKE.IndexGroup_a__get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint b_ {
    set {
      LibGPINVOKE.IndexGroup_b__set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = LibGPINVOKE.IndexGroup_b__get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint c_ {
    set {
      LibGPINVOKE.IndexGroup_c__set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = LibGPINVOKE.IndexGroup_c__get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint d_ {
    set {
      LibGPINVOKE.IndexGroup_d__set(swigCPtr, value);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = LibGPINVOKE.IndexGroup_d__get(swigCPtr);
      if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
