using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IDesignScriptEntity
    {
        /// <summary>
        /// The owner is the script-side object that wraps this entity; the entity only keeps it.
        /// </summary>
        object Owner { get; }
        void SetOwner(object owner);
        /// <summary>
        /// The entity's JSON form, with lengths multiplied by scaleFactor; null where it has none.
        /// </summary>
        string ToJson(double scaleFactor);
    }
}
