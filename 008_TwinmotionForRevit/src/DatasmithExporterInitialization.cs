/*
 * Decides whether the Datasmith exporter may start and where its engine files live. Each switch is
 * read through DatasmithRevitExporterOptions.IsOptionSet. GetRevitEngineDirLocation reads the
 * RevitEngineDir value from the machine registry and checks that the folder and its Binaries,
 * Content and Shaders subfolders exist. HasValidGPUDriver gates start-up on GPU memory unless an
 * option overrides it, and isSubstitutionEnabled combines a global disable option with the
 * per-document substitution settings. Every refusal logs a reason through
 * TwinmotionApplication.WriteInitializationComment and returns null or false instead of throwing,
 * so callers only test the result.
 */
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter.Substitution;
using Microsoft.Win32;

namespace TwinmotionForRevit
{
    /// <summary>
    /// Handles common initialization for the addin
    /// </summary>
    public static class DatasmithExporterInitialization
    {
        /// <summary>
        /// If true, we will skip initialization and just don't export
        /// </summary>
        private static bool SkipDatasmithRevitExporterInitialization => DatasmithRevitExporterOptions.IsOptionSet("SkipDatasmithRevitExporterInitialization");

        /// <summary>
        /// If true, we will ignore GPU compatibility check
        /// </summary>
        private static bool IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization => DatasmithRevitExporterOptions.IsOptionSet("IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization");

        /// <summary>
        /// If true, we will initialize datasmith on startup
        /// </summary>
        public static bool EnableDatasmithInitializationOnStartup => DatasmithRevitExporterOptions.IsOptionSet("EnableDatasmithInitializationOnStartup");

        /// <summary>
        /// Evaluated anew on each access, like the other switches here, so the result is whatever
        /// IsOptionSet reports at that moment.
        /// </summary>
        public static bool EnableDatasmithRevitExporterVerboseLogging
            => DatasmithRevitExporterOptions.IsOptionSet("EnableDatasmithRevitExporterVerboseLogging");

        /// <summary>
        /// Substitution is on for a document only when the global DisableTwinmotionSubstitution
        /// option is not set and the document's stored settings enable it. The option is checked
        /// first, so when it is set the settings are never read.
        /// </summary>
        public static bool isSubstitutionEnabled(Document doc)
        {
            bool substitutionDisable =
                DatasmithRevitExporterOptions.IsOptionSet("DisableTwinmotionSubstitution");

            if (substitutionDisable)
            {
                return false;
            }

            // check settings
            var settings = SubstitutionSettingsManager.readSettings(doc);

            return settings.SubstitutionEnabled;
        }

        /// <summary>
        /// Returns the location of engine dir
        /// If initialization is skipped - do nothing
        /// otherwise check registry and find the location there,
        /// return null when registry can't be read or a required directory is missing
        /// </summary>
        public static string GetRevitEngineDirLocation()
        {
            // The skip option wins over everything: the registry is not touched and null is
            // returned, which callers treat as "do not initialize".
            if (SkipDatasmithRevitExporterInitialization)
            {
                TwinmotionApplication.WriteInitializationComment("Skipping initialization (SkipDatasmithRevitExporterInitialization is set).");
                return null;
            }

            return FetchRevitEngineDirLocation();
        }

        /// <summary>
        /// Returns true when the ignore option is set or IsGPUMemoryEnough passes. The option is
        /// checked first, so the hardware probe is skipped entirely when forced.
        /// </summary>
        public static bool HasValidGPUDriver()
        {
            if (IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization)
            {
                TwinmotionApplication.WriteInitializationComment(
                    "Forcing initialization (IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization is set).");
                return true;
            }
            
            if (DatasmithRevitExporterHelper.IsGPUMemoryEnough())
            {
                TwinmotionApplication.WriteInitializationComment("GPU Check passed.");
                return true;
            }
            
            TwinmotionApplication.WriteInitializationComment($"Hardware configuration does not meet the Datasmith requirements.");
            return false;
        }

        private static string FetchRevitEngineDirLocation()
        {
            // OpenSubKey returns null when the key is absent, and the null-conditional below turns
            // that into a null path. The using disposes the key on every return path.
            using (var epicGamesDataKey =
                   Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\EpicGames\\Unreal Engine"))
            {
                // The as-string cast also yields null when the value exists but is not a string,
                // such as a DWORD, so that case is reported as not found too.
                var revitEngineDir = epicGamesDataKey?.GetValue("RevitEngineDir") as string;

                if (string.IsNullOrEmpty(revitEngineDir))
                {
                    TwinmotionApplication.WriteInitializationComment("Skipping initialization because RevitEngineDir registry was not found.");
                    return null;
                }

                //Validate rendering dependencies
                string[] dirList = { revitEngineDir, Path.Combine(revitEngineDir, "Binaries"), Path.Combine(revitEngineDir, "Content"), Path.Combine(revitEngineDir, "Shaders") };
                // Checking stops at the first missing folder, so only that one is logged; for
                // example, if Content is missing, Shaders is never checked.
                foreach(var dir in dirList)
                {
                    if (!ValidateDirectoryExists(dir))
                    {
                        return null;
                    }
                }

                return revitEngineDir;
            }
        }
        private static bool ValidateDirectoryExists(string dir)
        {
            if (!Directory.Exists(dir))
            {
                TwinmotionApplication.WriteInitializationComment($"Skipping initialization because the directory '{dir}' was not found.");
                return false;
            }
            return true;
        }
    }
}
