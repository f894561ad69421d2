/*
 * A point with X, Y and Z that converts to a vector, adds or subtracts vectors to give points,
 * compares and projects geometry.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface IPointEntity : IGeometryEntity
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
        bool IsAlmostEqualTo(IPointEntity other);
        IVectorEntity AsVector();
        IPointEntity Add(IVectorEntity vectorToAdd);
        IPointEntity Subtract(IVectorEntity vectorToSubtract);
        IGeometryEntity[] Project(IGeometryEntity iGeometryEntity, IVectorEntity iVectorEntity);
    }
}
