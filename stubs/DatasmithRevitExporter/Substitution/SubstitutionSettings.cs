// Plain stand-in of the exporter's per-document substitution settings (kept with the document in memory) and of its
// options and hardware check, which read environment variables a run sets.
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace DatasmithRevitExporter.Substitution
{
    public class SubstitutionSettings
    {
        public bool SubstitutionEnabled { get; set; }
    }

    public static class SubstitutionSettingsManager
    {
        private static readonly ConditionalWeakTable<Document, SubstitutionSettings> s_settings = new ConditionalWeakTable<Document, SubstitutionSettings>();

        /// <returns>A copy of the document's settings: substitution is off in a document never set.</returns>
        public static SubstitutionSettings readSettings(Document document) => new SubstitutionSettings
        {
            SubstitutionEnabled = s_settings.TryGetValue(document, out SubstitutionSettings saved) && saved.SubstitutionEnabled,
        };

        public static void writeSettings(Document document, SubstitutionSettings settings) =>
            s_settings.AddOrUpdate(document, new SubstitutionSettings { SubstitutionEnabled = settings.SubstitutionEnabled });
    }

    /// <summary>An option is set when the environment variable of its name holds a value other than 0 or false.</summary>
    public static class DatasmithRevitExporterOptions
    {
        public static bool IsOptionSet(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return !string.IsNullOrEmpty(value) && value != "0" && !value.Equals("false", StringComparison.OrdinalIgnoreCase);
        }
    }

    public static class DatasmithRevitExporterHelper
    {
        /// <summary>The graphics memory of the machine's GPU in MB (none here unless a run sets it).</summary>
        private const string GpuMemoryVariable = "DATASMITH_GPU_MEMORY_MB";

        private const int RequiredGpuMemoryMB = 4096;

        public static bool IsGPUMemoryEnough() =>
            int.TryParse(Environment.GetEnvironmentVariable(GpuMemoryVariable), out int megabytes) && megabytes >= RequiredGpuMemoryMB;
    }
}
