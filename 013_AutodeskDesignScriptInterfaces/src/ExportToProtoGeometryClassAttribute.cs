using System;
namespace Autodesk.DesignScript.Runtime
{
    /// <summary>
    /// Marks an entity interface whose members the geometry library exports on its own class.
    /// </summary>
    public class ExportToProtoGeometryClassAttribute : Attribute
    {
    }
}
