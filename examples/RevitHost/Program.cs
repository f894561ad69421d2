/*
 * Starts every add-in on one shared application, prints the servers and commands, then builds a
 * document in a temp folder that each add-in fills. It runs the command-line arguments in order
 * against that document. Before each run it notes the sizes of three message logs and a text
 * snapshot of every element. Afterwards it prints only the new log entries and the elements whose
 * text changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter;
using UserInterfaceUtility.Framework.Processes;

// The add-ins' start: does the host's part only. It starts each add-in on the RevitAPI stand-in, opens a
// small document made in code, runs the commands named on its command line and prints what the add-ins did:
// the renderer link's messages, the pages opened, the host's dialogs and warnings, and each element of the document
// that changed (- before, + after).
// Usage: dotnet run --project examples/RevitHost -- <command>...   (commands: LinksCommands, ManageLinksCommands, TwinmotionLink)
internal static class Program
{
    // One line per add-in: its IExternalApplication and what it puts in the document made in code.
    private static readonly (IExternalApplication AddIn, Action<Document, string> FillDocument)[] AddIns =
    {
        (new ExternalDataMgrUI.App(), (document, folder) => { }),
        (new Autodesk.CoordinationModelUI.CoordinationModelUIApplication(), CoordinationModelLinks.Fill),
        (new TwinmotionForRevit.TwinmotionApplication(), TwinmotionLink.Fill),
    };

    private static int Main(string[] args)
    {
        // One application object is passed to every startup and shutdown.
        var application = new UIControlledApplication();
        foreach (var part in AddIns)
        {
            Console.WriteLine("startup " + part.AddIn.GetType().Name + ": " + part.AddIn.OnStartup(application));
        }
        // Listed only after all startups, so the list shows whatever the add-ins registered while
        // starting.
        foreach (IExternalDataManagerServer server in ExternalDataManagerUtils.GetServers())
        {
            Console.WriteLine("server " + server.GetName() + " " + server.GetServerId());
        }
        foreach (ExternalDataManagerCommand command in ExternalDataManagerUtils.GetAllCommands())
        {
            Console.WriteLine("command " + command.Name + (command.Executable ? "" : " (not executable)") + " " + command.Id);
        }

        // A fixed folder under the temp path, reused by each run.
        string folder = Path.Combine(Path.GetTempPath(), "RevitHost");
        Directory.CreateDirectory(folder);
        var document = new Document(Path.Combine(folder, "Project.rvt"));
        document.ActiveView = new View { Name = "{3D}" };
        // Adding the view as an element makes it part of Elements, so Describe prints it.
        document.AddElement(document.ActiveView);
        foreach (var part in AddIns)
        {
            part.FillDocument(document, folder);
        }
        Console.WriteLine("document " + document.PathName);
        // With an empty before list, every element of the new document prints as an addition.
        PrintChanges(new List<string>(), Describe(document));

        var commands = LinksCommands.Create();
        ManageLinksCommands.AddTo(commands);
        TwinmotionLink.AddTo(commands);
        foreach (string arg in args)
        {
            // Splits at the first colon only: "run:OriginToOrigin:1" gives "run" and
            // "OriginToOrigin:1", so the argument keeps its own colons.
            string[] parts = arg.Split(':', 2);
            if (!commands.TryGetValue(parts[0], out var run))
            {
                Console.Error.WriteLine("unknown command " + parts[0] + "; known: " + string.Join(", ", commands.Keys));
                // Exits with 2 before any later argument runs and without calling OnShutdown.
                // Output from earlier commands is already printed.
                return 2;
            }
            Console.WriteLine("> " + arg);
            // These counts mark where each log ends now, so PrintNew skips older entries.
            int logged = StandInHost.Log.Count, messages = DatasmithRevitApplication.Messages.Count, opened = ProcessUtils.Started.Count;
            List<string> before = Describe(document);
            try
            {
                // A command given without a colon receives an empty string.
                run(document, parts.Length > 1 ? parts[1] : "");
            }
            catch (FileNotFoundException e) when (e.FileName != null && e.FileName.StartsWith("PresentationFramework"))
            {
                // An add-in's window is WPF: followed through the code, not run here.
                Console.WriteLine("  the window is WPF and is not shown here (" + e.FileName.Split(',')[0] + " is not on this machine)");
            }
            PrintNew("  renderer link: ", DatasmithRevitApplication.Messages, messages);
            PrintNew("  opened ", ProcessUtils.Started, opened);
            PrintNew("  host ", StandInHost.Log, logged);
            // Any exception other than the missing-WPF case ends the program, so these lines print
            // only after a run that completed or hit that case.
            PrintChanges(before, Describe(document));
        }

        foreach (var part in AddIns)
        {
            // Shuts the add-ins down in the same order they started.
            part.AddIn.OnShutdown(application);
        }
        return 0;
    }

    private static List<string> Describe(Document document)
    {
        return document.Elements.Select(Describe).ToList();
    }

    private static string Describe(Element element)
    {
        switch (element)
        {
            case ExternalDataType type:
                // Properties are sorted by key, so the line does not depend on dictionary order
                // and changes only when a value does.
                return "type " + type.Id + " " + type.Name + " [" + (type.IsLoaded ? "loaded" : "not loaded") + "] " + type.DataSource
                    + string.Concat(type.GetPropertiesInformation().OrderBy(p => p.Key).Select(p => " " + p.Key + "=" + p.Value));
            case ExternalDataInstance instance:
                return "instance " + instance.Id + " of type " + instance.TypeId + " at " + instance.Transform;
            case View view:
                return "view " + view.Id + " " + view.Name + " shows [" + string.Join(", ", view.ShownElementIds) + "]";
            default:
                return "element " + element.Id + " " + element.Name;
        }
    }

    private static void PrintNew(string prefix, List<string> lines, int printed)
    {
        foreach (string line in lines.Skip(printed))
        {
            Console.WriteLine(prefix + line);
        }
    }

    private static void PrintChanges(List<string> before, List<string> after)
    {
        // Set difference: a changed element prints its old line as - and its new line as +, with
        // all removals before all additions. Two elements with identical text count once.
        foreach (string line in before.Except(after))
        {
            Console.WriteLine("  - " + line);
        }
        foreach (string line in after.Except(before))
        {
            Console.WriteLine("  + " + line);
        }
    }
}
