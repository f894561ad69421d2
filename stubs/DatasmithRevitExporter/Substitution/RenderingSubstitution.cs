// Plain stand-in of the exporter's rendering substitution: the renderer's assets that may stand for a family type,
// read from a library folder's Substitutions.tsv (one asset a line: Guid, name, library path such as
// /TXT_Vegetation/TXT_Trees, and the category it stands for, e.g. OST_Planting), and the asset chosen for a type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DatasmithRevitExporter
{
    public class RenderingSubstitutionItem
    {
        public Guid Guid { get; init; }
        public string Name { get; init; }
        public string Path { get; init; }

        /// <summary>The category whose types the asset may stand for; null for any.</summary>
        public ElementId CategoryId { get; init; }
    }

    /// <summary>
    /// The assets: read from the dynamic library when one is set, else from the asset library (SubstitutionLibPath,
    /// by default TM_Library beside the exporter), once until the list is cleared.
    /// </summary>
    public static class RenderingSubstitutionData
    {
        public const string IndexFile = "Substitutions.tsv";

        private static List<RenderingSubstitutionItem> s_items;

        public static string SubstitutionLibPath { get; internal set; } =
            System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(RenderingSubstitutionData).Assembly.Location), "TM_Library");

        public static string TwinMotionDynamicLibPath { get; set; }

        public static IList<RenderingSubstitutionItem> SubstitutionDataList => s_items ??= Read(TwinMotionDynamicLibPath ?? SubstitutionLibPath);

        public static bool HasSubstitutionData() => SubstitutionDataList.Count > 0;

        public static void ClearSubstitutionDataList() => s_items = null;

        private static List<RenderingSubstitutionItem> Read(string folder)
        {
            string index = System.IO.Path.Combine(folder, IndexFile);
            if (!File.Exists(index))
            {
                return new List<RenderingSubstitutionItem>();
            }
            return File.ReadAllLines(index)
                .Where(line => line.Trim().Length > 0 && !line.StartsWith('#'))
                .Select(line => line.Split('\t'))
                .Select(fields => new RenderingSubstitutionItem
                {
                    Guid = Guid.Parse(fields[0]),
                    Name = fields[1],
                    Path = fields.Length > 2 ? fields[2] : "/",
                    CategoryId = fields.Length > 3 && Enum.TryParse(fields[3], out BuiltInCategory category) ? new ElementId((long)category) : null,
                })
                .ToList();
        }
    }

    public static class RenderingSubstitutionUtils
    {
        // The asset chosen for each family type (a type parameter in the host's document).
        private static readonly ConditionalWeakTable<Element, StrongBox<Guid>> s_chosen = new ConditionalWeakTable<Element, StrongBox<Guid>>();

        /// <summary>Whether exports and syncs substitute the chosen assets.</summary>
        public static bool IsTwinmotionSubstitutionEnabled { get; private set; }

        public static void SetEnableTwinmotionSubstitution(bool enable) => IsTwinmotionSubstitutionEnabled = enable;

        /// <returns>The asset chosen for the type, or Guid.Empty for none.</returns>
        public static Guid GetGuidFromFamilySymbol(Element element) =>
            element != null && s_chosen.TryGetValue(element, out StrongBox<Guid> chosen) ? chosen.Value : Guid.Empty;

        /// <summary>Chooses the asset for the type; Guid.Empty chooses none.</summary>
        public static bool SetGuidInFamilySymbol(Element element, Guid guid)
        {
            if (element == null)
            {
                return false;
            }
            s_chosen.AddOrUpdate(element, new StrongBox<Guid>(guid));
            return true;
        }

        /// <returns>The asset's name, or null when the library has no such asset.</returns>
        public static string GetNameOfObject(Guid guid) => RenderingSubstitutionData.SubstitutionDataList.FirstOrDefault(item => item.Guid == guid)?.Name;

        /// <summary>Takes the asset library from the user's "Twinmotion Library" library path, and reads it anew.</summary>
        public static void SetupTwinMotionLibPath(UIControlledApplication application)
        {
            if (application.ControlledApplication.GetLibraryPaths().TryGetValue("Twinmotion Library", out string path))
            {
                RenderingSubstitutionData.SubstitutionLibPath = path;
                RenderingSubstitutionData.ClearSubstitutionDataList();
            }
        }
    }
}
