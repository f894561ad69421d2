/*
 * Writes an item's drawing data into a render package under the given tessellation parameters.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IGraphicItem
    {
        void Tessellate(IRenderPackage package, TessellationParameters parameters);
    }
}
