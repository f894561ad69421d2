/*
 * A solid sphere that adds its center point and radius to ISolidEntity.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ISphereEntity : ISolidEntity
    {
        IPointEntity CenterPoint { get; }
        double Radius { get; }
    }
}
