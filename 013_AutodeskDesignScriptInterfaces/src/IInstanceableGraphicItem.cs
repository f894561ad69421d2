using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IInstanceableGraphicItem
    {
        /// <summary>
        /// Whether this item can be drawn as an instance of a shared base tessellation.
        /// </summary>
        bool InstanceInfoAvailable { get; }
        Guid BaseTessellationGuid { get; }
        void AddBaseTessellation(IInstancingRenderPackage package, TessellationParameters parameters);
        void AddInstance(IInstancingRenderPackage package, TessellationParameters parameters, string labelKey);
    }
}
