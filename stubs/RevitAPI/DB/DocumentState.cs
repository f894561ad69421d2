// Plain stand-in of the host document's state: ids read from text, whether it can be edited, and image types.
using System.IO;

namespace Autodesk.Revit.DB
{
    public partial class ElementId
    {
        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        /// <returns>Whether the text is a number; the id is InvalidElementId when it is not.</returns>
        public static bool TryParse(string text, out ElementId id)
        {
            bool parsed = long.TryParse(text, out long value);
            id = parsed ? new ElementId(value) : InvalidElementId;
            return parsed;
        }
    }

    public partial class Document
    {
        /// <summary>Opened read-only; the host sets it.</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>A family, not a project; the host sets it.</summary>
        public bool IsFamilyDocument { get; set; }

        /// <summary>Whether the host turns the link commands off in this document (its own reasons); the host sets it.</summary>
        public bool LinkCommandsDisabled { get; set; }
    }

    /// <summary>An image loaded into the document, read from its file (GDI+, so on Windows only).</summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public class ImageType : Element
    {
        public ImageType(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <returns>The image in its file, or null when the file is missing.</returns>
        public System.Drawing.Bitmap GetImage()
        {
            return File.Exists(Path) ? new System.Drawing.Bitmap(Path) : null;
        }

        /// <summary>In pixels.</summary>
        public int Width => GetImage()?.Width ?? 0;

        /// <summary>In pixels.</summary>
        public int Height => GetImage()?.Height ?? 0;
    }
}
