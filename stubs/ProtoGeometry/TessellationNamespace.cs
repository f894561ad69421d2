// Stand-in of ProtoGeometry's Autodesk.DesignScript.Geometry.Tessellation namespace, which is not served: 014's files import it and call nothing in it.
namespace Autodesk.DesignScript.Geometry.Tessellation
{
    /// <summary>
    /// Holds no members; it only makes the namespace that 014's files import exist.
    /// </summary>
    public static class TessellationNamespace
    {
    }
}
