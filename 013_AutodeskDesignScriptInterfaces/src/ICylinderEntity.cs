/*
 * A cone entity that adds a single Radius to IConeEntity's members.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICylinderEntity : IConeEntity
    {
        double Radius { get; }
    }
}
