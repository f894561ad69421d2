using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IInstancingRenderPackage
    {
        /// <summary>
        /// Marks the vertices from startIndex to endIndex, both included, as the base tessellation
        /// that the instances of id draw.
        /// </summary>
        void AddInstanceGuidForLineVertexRange(int startIndex, int endIndex, Guid id);
        void AddInstanceGuidForMeshVertexRange(int startIndex, int endIndex, Guid id);
        /// <summary>
        /// One instance of the base tessellation id, placed by a 4x4 matrix of 16 floats.
        /// </summary>
        void AddInstanceMatrix(float[] matrix, Guid id);
    }
}
