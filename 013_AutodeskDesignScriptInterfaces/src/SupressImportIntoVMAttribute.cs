using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Marks a type that the script engine must not import as a class of its own.
    /// </summary>
    public class SupressImportIntoVMAttribute : Attribute
    {
    }
}
