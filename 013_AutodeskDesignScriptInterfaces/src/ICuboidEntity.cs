/*
 * A solid box that adds its height, length and width to ISolidEntity.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ICuboidEntity : ISolidEntity
    {
        double Height { get; }
        double Length { get; }
        double Width { get; }
    }
}
