/*
 * Wraps a native graphics object behind a HandleRef and forwards each instance call to a
 * LibGPINVOKE entry point with the stored handle. Most methods make the native call and then
 * rethrow any exception left pending in LibGPINVOKE.SWIGPendingException before returning. The
 * buffer accessors return list wrappers over native point, line strip and triangle data. A native
 * flag is read and written through the needs_regeneration pair, next to the clear, regenerate and
 * update calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.LibG {

public class GraphicItem : TransformableItem {
  /// <summary>
  /// Handle to the native object at this class's level. The upcast pointer goes to the base
  /// constructor separately, so each level clears its own handle on Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before the delete call, so
  /// a second Dispose cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership true, while this level records the
  /// caller's cMemoryOwn. A wrapper built with false never calls delete_GraphicItem.
  /// </summary>
  internal GraphicItem(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.GraphicItem_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so the native side receives a null pointer instead of the
  /// call failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(GraphicItem obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs under a lock on this object. Once the handle is zeroed, later calls skip the delete and
  /// only pass through to base.Dispose, so repeated disposal deletes the native object at most
  /// once.
  /// </summary>
  protected override void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_GraphicItem(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs after this level's cleanup, so the base releases its own handle last.
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Returns the native pointer as a raw IntPtr with no wrapper object around it.
  /// </summary>
  public virtual IntPtr asm_entity() {
    return LibGPINVOKE.GraphicItem_asm_entity(swigCPtr);
  }

  /// <summary>
  /// Static: the native call works on the given buffer's handle, not on any GraphicItem. The four
  /// channel values are passed through unchanged as ints.
  /// </summary>
  public static void set_buffer_colors(UByteList buffer, int r, int g, int b, int a) {
    LibGPINVOKE.GraphicItem_set_buffer_colors(UByteList.getCPtr(buffer), r, g, b, a);
    // Any exception recorded by the native call is rethrown here on the managed side. The same
    // check follows most native calls in these classes.
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void clear_graphics() {
    LibGPINVOKE.GraphicItem_clear_graphics(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void regenerate_graphics() {
    LibGPINVOKE.GraphicItem_regenerate_graphics(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void update_graphics() {
    LibGPINVOKE.GraphicItem_update_graphics(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_facet_tolerance(double tol) {
    LibGPINVOKE.GraphicItem_set_facet_tolerance(swigCPtr, tol);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public void set_max_grid_lines(int max_grid_lines) {
    LibGPINVOKE.GraphicItem_set_max_grid_lines(swigCPtr, max_grid_lines);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }

  public DoubleList point_vertices() {
    // The list wrapper is created with its ownership flag false, so it does not take ownership of
    // the native buffer. Every list accessor below does the same.
    DoubleList ret = new DoubleList(LibGPINVOKE.GraphicItem_point_vertices(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UByteList point_colors() {
    UByteList ret = new UByteList(LibGPINVOKE.GraphicItem_point_colors(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SizeTList num_line_strip_vertices() {
    SizeTList ret = new SizeTList(LibGPINVOKE.GraphicItem_num_line_strip_vertices(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList line_strip_vertices() {
    DoubleList ret = new DoubleList(LibGPINVOKE.GraphicItem_line_strip_vertices(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UByteList line_strip_colors() {
    UByteList ret = new UByteList(LibGPINVOKE.GraphicItem_line_strip_colors(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangle_vertices() {
    DoubleList ret = new DoubleList(LibGPINVOKE.GraphicItem_triangle_vertices(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangle_normals() {
    DoubleList ret = new DoubleList(LibGPINVOKE.GraphicItem_triangle_normals(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DoubleList triangle_uvs() {
    DoubleList ret = new DoubleList(LibGPINVOKE.GraphicItem_triangle_uvs(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UByteList triangle_colors() {
    UByteList ret = new UByteList(LibGPINVOKE.GraphicItem_triangle_colors(swigCPtr), false);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value comes from the native object each time, because this wrapper caches nothing.
  /// </summary>
  public bool needs_regeneration() {
    bool ret = LibGPINVOKE.GraphicItem_needs_regeneration(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void set_needs_regeneration(bool nr) {
    LibGPINVOKE.GraphicItem_set_needs_regeneration(swigCPtr, nr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
