using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IRectangleEntity : IPolygonEntity
    {
        /// <summary>
        /// The rectangle's own sizes; they hide the poly-curve's Width and Height measured in a
        /// coordinate system.
        /// </summary>
        new double Height { get; }
        new double Width { get; }
    }
}
