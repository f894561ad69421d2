using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public interface ILineEntity : ICurveEntity
    {
        IVectorEntity Direction { get; }
        /// <summary>
        /// Moves the ends of this line in place rather than returning a new line.
        /// </summary>
        void UpdateEndPoints(IPointEntity start, IPointEntity end);
    }
}
