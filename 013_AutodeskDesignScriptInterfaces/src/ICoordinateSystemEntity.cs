using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    /// <summary>
    /// A coordinate system, handed back by curves and planes and taken by transforms; callers pass it
    /// through without reading it.
    /// </summary>
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICoordinateSystemEntity : IDesignScriptEntity, IDisposable
    {
    }
}
