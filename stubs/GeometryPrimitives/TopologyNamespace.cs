// Stand-in of GeometryPrimitives' Autodesk.GeometryPrimitives.Dynamo.Topology namespace, which is not served: 014's files import it and call nothing in it.
namespace Autodesk.GeometryPrimitives.Dynamo.Topology
{
    /// <summary>
    /// Holds no members; it only makes the namespace that 014's files import exist.
    /// </summary>
    public static class TopologyNamespace
    {
    }
}
