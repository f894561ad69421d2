using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;

namespace TwinmotionForRevit
{
    /// <summary>
    /// The add-in's start: takes the host's renderer link commands over, registers the substitution parameter's
    /// providers and, when asked to, initializes Datasmith; writes what it does to the host's journal.
    /// </summary>
    public class TwinmotionApplication : IExternalApplication
    {
        public static UIControlledApplication RevitApp { get; private set; }

        public static ControlledApplication ControlledRevitApp { get; private set; }

        public Result OnStartup(UIControlledApplication application)
        {
            RevitApp = application;
            ControlledRevitApp = application.ControlledApplication;

            TwinmotionCommands.OverrideCommands(application);
            SharedParameterUtils.Startup();
            DatasmithSetup.Startup();
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            DatasmithSetup.Shutdown(application);
            SharedParameterUtils.Shutdown();
            return Result.Succeeded;
        }

        public static void WriteInitializationComment(string comment)
        {
            WriteJournalComment("[Initialization] " + comment);
        }

        public static void WriteWarningComment(string comment)
        {
            WriteJournalComment("[Warning] " + comment);
        }

        /// <summary>Written only while EnableDatasmithRevitExporterVerboseLogging is set.</summary>
        public static void WriteVerboseComment(string comment)
        {
            if (DatasmithExporterInitialization.EnableDatasmithRevitExporterVerboseLogging)
            {
                WriteJournalComment("[Verbose] " + comment);
            }
        }

        private static void WriteJournalComment(string comment)
        {
            ControlledRevitApp?.WriteJournalComment("TwinmotionForRevit " + comment, true);
        }
    }
}
