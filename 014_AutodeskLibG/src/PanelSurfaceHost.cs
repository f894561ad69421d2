/*
 * Wraps a panel surface and exposes its vertex and panel counts, the vertices and points of each
 * panel, the panel polygons and a transformed copy. Each batch query takes an array of panel
 * indices, where null means every panel. It turns that array into a native int list and unpacks
 * the flat native result into one array per requested panel, sized by the per-panel vertex counts.
 * Native unsigned counts and indices are cast to and from int at this boundary. TessellateImpl
 * sends the item's line strips to a render package.
 */
using System;
using System.Linq;

using Autodesk.DesignScript.Interfaces;
using DynamoServices;

namespace Autodesk.LibG
{
    public class PanelSurfaceHost : GraphicItemHost, IPanelSurfaceEntity
    {
        /// <summary>
        /// This is the same object given to the base constructor, kept here typed as PanelSurface
        /// for the panel-specific calls.
        /// </summary>
        protected PanelSurface _panel;

        public PanelSurfaceHost(PanelSurface panel) :
            base(panel)
        {
            _panel = panel;
        }

        public int NumVertices 
        {
            get
            {
                return ((int)_panel.num_vertices());
            }
        }

        public int NumPanels
        {
            get
            {
                return ((int)_panel.num_panels());
            }
        }

        /// <summary>
        /// A null argument selects panels 0 to NumPanels-1, so 3 panels give {0,1,2}. Entry i of
        /// the result is copied from the native count list that get_num_panel_vertices returns for
        /// the requested indices.
        /// </summary>
        public int[] GetNumPanelVertices(int[] panelIndices)
        {
            if (panelIndices == null)
            {
                uint numPanels = _panel.num_panels();
                panelIndices = System.Linq.Enumerable.Range(0, ((int)numPanels)).ToArray();
            }

            using (var intlist = IntConvert.IntListFromIntArray(panelIndices))
            using (var numPanelVertsList = _panel.get_num_panel_vertices(intlist))
            {
                int[] builtVerts = new int[numPanelVertsList.Count];
                for (int i = 0; i < numPanelVertsList.Count; i++)
                    builtVerts[i] = numPanelVertsList[i];

                return builtVerts;
            }
        }

        /// <summary>
        /// GetVertex and GetPoint take the same vertex index, and GetVertexIndex maps a panel index
        /// and a corner number within that panel to such an index. Each call wraps the native
        /// result in a new host.
        /// </summary>
        public IVertexEntity GetVertex(int vertexIndex)
        {
            return new VertexHost(_panel.get_vertex((uint)vertexIndex));
        }

        public IPointEntity GetPoint(int vertexIndex)
        {
            return new PointHost(_panel.get_point((uint)vertexIndex));
        }

        public int GetVertexIndex(int panelIndex, int vertexNumber)
        {
            return ((int)_panel.get_vertex_index((uint)panelIndex, (uint)vertexNumber));
        }

        /// <summary>
        /// Walks the flat native vertex list panel by panel. With counts {4,3}, panel 0 takes
        /// entries 0 to 3 and panel 1 takes entries 4 to 6. The counts come from
        /// get_num_panel_vertices on the same index list, so row i belongs to panelIndices[i].
        /// </summary>
        public IVertexEntity[][] GetPanelVertices(int[] panelIndices)
        {
            // As in GetNumPanelVertices, null stands for every panel in index order.
            if (panelIndices == null)
            {
                uint numPanels = _panel.num_panels();
                panelIndices = System.Linq.Enumerable.Range(0, (int)numPanels).ToArray();
            }

            using (var intlist = IntConvert.IntListFromIntArray(panelIndices))
            using (var vertexPtrList = _panel.get_panel_vertices(intlist))
            {
                int numRequestedPanels = panelIndices.Length;
                var numPanelVertsList = _panel.get_num_panel_vertices(intlist);
                var builtVertexPtrs = new IVertexEntity[numRequestedPanels][];
                int offset = 0; // panels differ in size: each starts where the one before ends
                for (int i = 0; i < numRequestedPanels; i++)
                {
                    int numVertsInThisPanel = numPanelVertsList[i];
                    builtVertexPtrs[i] = new IVertexEntity[numVertsInThisPanel];
                    for (int j = 0; j < numVertsInThisPanel; j++)
                        builtVertexPtrs[i][j] = new VertexHost(vertexPtrList[offset + j]);
                    offset += numVertsInThisPanel;
                }
                return builtVertexPtrs;
            }
        }

        /// <summary>
        /// Uses the same offset-based unpacking as GetPanelVertices, but over the flat native point
        /// list, so row i holds a new PointHost for each point of panelIndices[i].
        /// </summary>
        public IPointEntity[][] GetPanelPoints(int[] panelIndices)
        {
            if (panelIndices == null)
            {
                uint numPanels = _panel.num_panels();
                panelIndices = System.Linq.Enumerable.Range(0, (int)numPanels).ToArray();
            }

            using (var intlist = IntConvert.IntListFromIntArray(panelIndices))
            using (var pointPtrList = _panel.get_panel_points(intlist))
            {
                int numRequestedPanels = panelIndices.Length;
                var numPanelVertsList = _panel.get_num_panel_vertices(intlist);
                var builtPointPtrs = new IPointEntity[numRequestedPanels][];
                int offset = 0; // panels differ in size: each starts where the one before ends
                for (int i = 0; i < numRequestedPanels; i++)
                {
                    int numVertsInThisPanel = numPanelVertsList[i];
                    builtPointPtrs[i] = new IPointEntity[numVertsInThisPanel];
                    for (int j = 0; j < numVertsInThisPanel; j++)
                        builtPointPtrs[i][j] = new PointHost(pointPtrList[offset + j]);
                    offset += numVertsInThisPanel;
                }
                return builtPointPtrs;
            }
        }

        /// <summary>
        /// The result has one entry per item of the native polygon list. A null native polygon
        /// stays null in the result instead of being skipped, so each position in the result
        /// matches the same position in the native list.
        /// </summary>
        public IPolygonEntity[] GetPanelPolygon(int[] panelIndices)
        {
            if (panelIndices == null)
            {
                uint numPanels = _panel.num_panels();
                panelIndices = System.Linq.Enumerable.Range(0, (int)numPanels).ToArray();
            }

            using (var intlist = IntConvert.IntListFromIntArray(panelIndices))
            using (var polygonPtrList = _panel.get_panel_polygon(intlist))
            {
                var builtPolygonPtrs = new IPolygonEntity[polygonPtrList.Count];
                // This records whether any entry came back null, so at most one singular-panels
                // warning is logged per call rather than one per panel.
                var logWarning = false;
                for (int i = 0; i < polygonPtrList.Count; i++)
                {
                    if (polygonPtrList[i] == null)
                    {
                        builtPolygonPtrs[i] = null;
                        logWarning = true;
                    }
                    else
                    {
                        builtPolygonPtrs[i] = new PolygonHost(polygonPtrList[i]);
                    }
                }
                if (logWarning)
                {
                    LogWarningMessageEvents.OnLogWarningMessage(
                        Properties.Resources.SingularPanelsWarning);
                }
                return builtPolygonPtrs;
            }
        }

        /// <summary>
        /// Builds a new host around the transformed native panel surface. The rotation point must
        /// be a PointHost, because WrapAsEntity reads its native point.
        /// </summary>
        public IPanelSurfaceEntity SetTransform(double scale, double uOffset, double vOffset, 
            double rotation, IPointEntity rotationPoint)
        {
            return new PanelSurfaceHost(_panel.set_transform(scale, uOffset, vOffset, 
                rotation, PointHost.WrapAsEntity(rotationPoint)));
        }

        /// <summary>
        /// The facet tolerance and grid-line limit are set on the graphic item before any strip
        /// data is read from it.
        /// </summary>
        protected override void TessellateImpl(IRenderPackage package, double scaleFactor, double tol, int maxGridLines)
        {
            _graphicItem.set_facet_tolerance(tol);
            _graphicItem.set_max_grid_lines(maxGridLines);
            
            using (var rawP = _graphicItem.line_strip_vertices())
            {
                // Vertex data is a flat run of x,y,z triplets, each scaled by scaleFactor; 9
                // values give 3 vertices.
                for (int i = 0; i < rawP.Count; i = i + 3)
                    package.AddLineStripVertex (rawP[i] * scaleFactor,
                        rawP[i+1] * scaleFactor, rawP[i+2] * scaleFactor);
            }

            using (var rawC = _graphicItem.line_strip_colors())
            {
                // Colours come as four values per vertex and are passed on unscaled.
                for (int i = 0; i < rawC.Count; i = i + 4)
                    package.AddLineStripVertexColor (rawC[i], rawC[i + 1],
                        rawC[i + 2], rawC[i + 3]);
            }

            // Each count says how many of the vertices added above belong to one strip, in order.
            // Convert.ToInt32 throws an OverflowException if an unsigned count exceeds the int
            // range.
            using (var nsvlist = _graphicItem.num_line_strip_vertices())
            {
               foreach (uint n in nsvlist)
                    package.AddLineStripVertexCount (Convert.ToInt32(n));
            }
        }
        
    }
}
