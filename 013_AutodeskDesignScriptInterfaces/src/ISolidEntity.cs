/*
 * A solid that adds area and volume, Boolean difference and union, edge fillets and chamfers, a
 * centroid, shelling, projection, separation and repair to the topology entity it extends.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ISolidEntity : ITopologyEntity
    {
        double Area { get; }
        double Volume { get; }
        ISolidEntity Difference(ISolidEntity geometry);
        ISolidEntity DifferenceAll(ISolidEntity[] solids);
        ISolidEntity Union(ISolidEntity geometry);
        ISolidEntity Fillet(IEdgeEntity[] edges, double radius);
        ISolidEntity Chamfer(IEdgeEntity[] edges, double offset);
        IPointEntity Centroid();
        ISolidEntity ThinShell(double internalFaceThickness, double externalFaceThickness);
        IGeometryEntity[] ProjectInputOnto(IGeometryEntity geometryEntity, IVectorEntity dir);
        ISolidEntity[] Separate();
        /// <summary>
        /// Repair returns a general IGeometryEntity, not a solid, so its type needs checking before
        /// it is used as one.
        /// </summary>
        IGeometryEntity Repair();
    }
}
