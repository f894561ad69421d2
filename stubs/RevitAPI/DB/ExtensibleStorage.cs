// Plain stand-in of the host's extensible storage namespace: the parts name it and call nothing in it yet,
// so it holds only the type that makes the namespace exist for them.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    /// <summary>A storage schema of the host; no member is called yet.</summary>
    public class Schema
    {
    }
}
