using Autodesk.DesignScript.Runtime;
namespace Autodesk.DesignScript.Interfaces
{
    /// <summary>
    /// Settings handed to IGraphicItem.Tessellate. ScaleFactor turns model units into the
    /// viewer's units; a Tolerance of zero or below leaves the faceting tolerance to the item.
    /// </summary>
    [Autodesk.DesignScript.Runtime.SupressImportIntoVM]
    public class TessellationParameters
    {
        public double Tolerance { get; set; } = -1.0;
        public int MaxTessellationDivisions { get; set; } = 32;
        public double ScaleFactor { get; set; } = 1.0;
    }
}
