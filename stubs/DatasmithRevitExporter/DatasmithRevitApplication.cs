// Plain stand-in of the exporter's application: it "loads" the Datasmith facade library from the engine folder
// (the file must be there) and keeps the messages its Messages window lists.
using System;
using System.Collections.Generic;
using System.IO;

namespace DatasmithRevitExporter
{
    public static class DatasmithRevitApplication
    {
        public const string FacadeLibrary = "DatasmithFacadeCSharp";

        /// <summary>What the exporter did, in order, as its Messages window lists it.</summary>
        public static List<string> Messages { get; } = new List<string>();

        /// <exception cref="DllNotFoundException">The engine's Binaries folder holds no facade library.</exception>
        public static bool InitializeDatasmith(string engineDir)
        {
            if (!File.Exists(Path.Combine(engineDir, "Binaries", FacadeLibrary + ".dll")))
            {
                throw new DllNotFoundException("Unable to load DLL '" + FacadeLibrary + "' or one of its dependencies: The specified module could not be found.");
            }
            Messages.Add("Datasmith initialized from " + engineDir);
            return true;
        }

        public static void Shutdown()
        {
            FDocument.DestroyAll();
            Messages.Add("Datasmith shut down");
        }
    }
}
