/*
 * Wraps a native paneled surface as a GraphicItem. A factory divides a surface into diamond
 * panels, and queries then read counts, vertices, points and polygons by panel or vertex index.
 * Panel queries take an IntList of panel indices and return a list wrapper that always owns its
 * native list. Single-item queries return null when native code gives a zero pointer.
 * get_vertex_index returns a uint vertex index of the same kind that get_vertex and get_point
 * take.
 */
namespace Autodesk.LibG {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native paneled surface: a surface divided into panels that share vertices.
/// </summary>
public class PanelSurface : GraphicItem {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal PanelSurface(IntPtr cPtr, bool cMemoryOwn) : base(LibGPINVOKE.PanelSurface_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PanelSurface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          LibGPINVOKE.delete_PanelSurface(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Divides a four-sided planar patch into u by v cells of diamond panels: four vertices at each
  /// inner cell edge, three at the border, so the panels differ in size.
  /// </summary>
  public static PanelSurface by_diamond_panels(Surface surface, uint u_divisions, uint v_divisions) {
    // The division counts are unsigned, so a negative count cannot be passed. A zero pointer from
    // native code yields null instead of a surface.
    IntPtr cPtr = LibGPINVOKE.PanelSurface_by_diamond_panels(Surface.getCPtr(surface), u_divisions, v_divisions);
    PanelSurface ret = (cPtr == IntPtr.Zero) ? null : new PanelSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint num_vertices() {
    // Counts are fetched from native code on each call and are not cached here.
    uint ret = LibGPINVOKE.PanelSurface_num_vertices(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint num_panels() {
    uint ret = LibGPINVOKE.PanelSurface_num_panels(swigCPtr);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IntList get_num_panel_vertices(IntList panel_indices) {
    // Sends the index list's handle, or a zero handle when the list is null. The result is always
    // wrapped, so the returned list is never null.
    IntList ret = new IntList(LibGPINVOKE.PanelSurface_get_num_panel_vertices(swigCPtr, IntList.getCPtr(panel_indices)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Vertex get_vertex(uint vertex_index) {
    IntPtr cPtr = LibGPINVOKE.PanelSurface_get_vertex(swigCPtr, vertex_index);
    Vertex ret = (cPtr == IntPtr.Zero) ? null : new Vertex(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Point get_point(uint vertex_index) {
    IntPtr cPtr = LibGPINVOKE.PanelSurface_get_point(swigCPtr, vertex_index);
    Point ret = (cPtr == IntPtr.Zero) ? null : new Point(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Maps a panel index and a vertex number within that panel to a vertex index. For example,
  /// get_point(get_vertex_index(2, 0)) reads the point for vertex number 0 of panel 2.
  /// </summary>
  public uint get_vertex_index(uint panel_index, uint vertex_number) {
    uint ret = LibGPINVOKE.PanelSurface_get_vertex_index(swigCPtr, panel_index, vertex_number);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public VertexList get_panel_vertices(IntList panel_indices) {
    VertexList ret = new VertexList(LibGPINVOKE.PanelSurface_get_panel_vertices(swigCPtr, IntList.getCPtr(panel_indices)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PointPtrList get_panel_points(IntList panel_indices) {
    // Points come back in a PointPtrList, and each item read from it is a new owning Point
    // wrapper.
    PointPtrList ret = new PointPtrList(LibGPINVOKE.PanelSurface_get_panel_points(swigCPtr, IntList.getCPtr(panel_indices)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PolygonList get_panel_polygon(IntList panel_indices) {
    PolygonList ret = new PolygonList(LibGPINVOKE.PanelSurface_get_panel_polygon(swigCPtr, IntList.getCPtr(panel_indices)), true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public PanelSurface set_transform(double scale, double u_offset, double v_offset, double rotation, Point rotation_point) {
    // Wraps whatever pointer native code returns as a new owning PanelSurface, or returns null for
    // zero. This object keeps its own handle either way.
    IntPtr cPtr = LibGPINVOKE.PanelSurface_set_transform(swigCPtr, scale, u_offset, v_offset, rotation, Point.getCPtr(rotation_point));
    PanelSurface ret = (cPtr == IntPtr.Zero) ? null : new PanelSurface(cPtr, true);
    if (LibGPINVOKE.SWIGPendingException.Pending) throw LibGPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
