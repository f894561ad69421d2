using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IRenderPackage
    {
        /// <summary>
        /// Counts of the vertices added so far; a caller reads them before and after tessellating to
        /// know which vertices one item added.
        /// </summary>
        int LineVertexCount { get; }
        int MeshVertexCount { get; }
        void AddPointVertex(double x, double y, double z);
        void AddPointVertexColor(byte red, byte green, byte blue, byte alpha);
        void AddLineStripVertex(double x, double y, double z);
        void AddLineStripVertexColor(byte red, byte green, byte blue, byte alpha);
        /// <summary>
        /// The number of consecutive line vertices that make one strip.
        /// </summary>
        void AddLineStripVertexCount(int n);
        void AddTriangleVertex(double x, double y, double z);
        void AddTriangleVertexNormal(double x, double y, double z);
        void AddTriangleVertexUV(double u, double v);
        void AddTriangleVertexColor(byte red, byte green, byte blue, byte alpha);
    }
}
