/*
 * A surface split into numbered panels over shared numbered vertices. GetVertexIndex turns a panel
 * index and a vertex number within that panel into the index that GetVertex and GetPoint take, and
 * the array queries read many panels at once.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPanelSurfaceEntity : IDesignScriptEntity, IDisposable
    {
        int NumVertices { get; }
        int NumPanels { get; }
        /// <summary>
        /// In the panel queries a null index array stands for every panel, in order from 0.
        /// </summary>
        int[] GetNumPanelVertices(int[] panelIndices);
        IVertexEntity GetVertex(int vertexIndex);
        IPointEntity GetPoint(int vertexIndex);
        int GetVertexIndex(int panelIndex, int vertexNumber);
        IVertexEntity[][] GetPanelVertices(int[] panelIndices);
        IPointEntity[][] GetPanelPoints(int[] panelIndices);
        IPolygonEntity[] GetPanelPolygon(int[] panelIndices);
        /// <summary>
        /// Returns a panel surface rather than void; the rotation turns about rotationPoint.
        /// </summary>
        IPanelSurfaceEntity SetTransform(double scale, double uOffset, double vOffset, double rotation, IPointEntity rotationPoint);
    }
}
