/*
 * A disposable entity that can clone itself; points, planes and curves extend it.
 */
using System;
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IGeometryEntity : IDesignScriptEntity, IDisposable
    {
        IGeometryEntity Clone();
    }
}
