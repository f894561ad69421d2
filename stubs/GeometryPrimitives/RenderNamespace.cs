// Stand-in of GeometryPrimitives' Autodesk.GeometryPrimitives.Dynamo.Render namespace, which is not served: 014's files import it and call nothing in it.
namespace Autodesk.GeometryPrimitives.Dynamo.Render
{
    /// <summary>
    /// Holds no members; it only makes the namespace that 014's files import exist.
    /// </summary>
    public static class RenderNamespace
    {
    }
}
