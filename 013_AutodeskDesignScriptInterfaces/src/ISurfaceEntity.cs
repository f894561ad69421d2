using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    /// <summary>
    /// A surface; a face of a solid hands its surface back as one.
    /// </summary>
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ISurfaceEntity : ITopologyEntity
    {
    }
}
