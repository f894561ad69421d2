/*
 * Exposes a read-only U and V parameter pair, which the attributes name as the compared values.
 */
using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    [CompareUsing("U", "V")]
    [ExportToProtoGeometryClass]
    public interface IUVEntity
    {
        double U { get; }
        double V { get; }
    }
}
