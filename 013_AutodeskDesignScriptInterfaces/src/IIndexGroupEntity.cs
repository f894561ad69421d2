using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IIndexGroupEntity
    {
        /// <summary>
        /// Vertex indices of one face; D is read only when Count is 4.
        /// </summary>
        uint A { get; }
        uint B { get; }
        uint C { get; }
        uint D { get; }
        uint Count { get; }
    }
}
