// Plain stand-in of the exporter's seven commands: each acts on the active document's direct link or view and
// records what it did in the exporter's messages.
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DatasmithRevitExporter
{
    internal static class ActiveLink
    {
        internal static FDirectLink Get(ref string message)
        {
            FDirectLink link = FDocument.ActiveDocument?.ActiveDirectLinkInstance;
            if (link == null)
            {
                message = "No direct link is set up.";
                DatasmithRevitApplication.Messages.Add(message);
            }
            return link;
        }
    }

    public static class DatasmithSyncRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            FDirectLink link = ActiveLink.Get(ref message);
            link?.Sync();
            return link == null ? Result.Failed : Result.Succeeded;
        }
    }

    /// <summary>Turns the active link's auto sync on or off; on, it syncs at once.</summary>
    public static class DatasmithAutoSyncRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            FDirectLink link = ActiveLink.Get(ref message);
            if (link == null)
            {
                return Result.Failed;
            }
            link.bAutoSync = !link.bAutoSync;
            DatasmithRevitApplication.Messages.Add("Auto sync " + (link.bAutoSync ? "on" : "off") + " for view '" + link.SyncView.Name + "'");
            if (link.bAutoSync)
            {
                link.Sync();
            }
            return Result.Succeeded;
        }
    }

    public static class DatasmithOpenInTwinmotionCommand
    {
        /// <summary>
        /// Starts no renderer process in this stub: it syncs the active link and records the path
        /// from FUtils.GetFirstCompatibleTMExePath, which is blank when TWINMOTION_EXE names no
        /// existing file.
        /// </summary>
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            FDirectLink link = ActiveLink.Get(ref message);
            if (link == null)
            {
                return Result.Failed;
            }
            link.Sync();
            DatasmithRevitApplication.Messages.Add("Opened " + FUtils.GetFirstCompatibleTMExePath()?.Item2 + " on the direct link of view '" + link.SyncView.Name + "'");
            return Result.Succeeded;
        }
    }

    /// <summary>
    /// Writes no file in this stub: it only adds a message naming the active view and counting the
    /// document's non-view elements, where the real exporter exports the view to a Datasmith file.
    /// </summary>
    public static class DatasmithExportRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            Document document = application.ActiveUIDocument.Document;
            DatasmithRevitApplication.Messages.Add("Exported view '" + document.ActiveView?.Name + "' ("
                + document.Elements.Count(e => e is not View) + " elements) to a Datasmith file");
            return Result.Succeeded;
        }
    }

    public static class DatasmithShowMessagesRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            DatasmithRevitApplication.Messages.Add("Messages window shown (" + DatasmithRevitApplication.Messages.Count + " messages)");
            return Result.Succeeded;
        }
    }

    public static class DatasmithShowSettingsRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            DatasmithRevitApplication.Messages.Add("Settings window shown");
            return Result.Succeeded;
        }
    }

    public static class DatasmithManageConnectionsRevitCommand
    {
        public static Result ExecuteFunc(UIApplication application, ref string message, ElementSet elements)
        {
            FDocument document = FDocument.ActiveDocument;
            DatasmithRevitApplication.Messages.Add("Connections window shown: "
                + string.Join(", ", document?.DirectLinkInstances.Select(link => "view '" + link.SyncView.Name + "'" + (link == document.ActiveDirectLinkInstance ? " (active)" : "")) ?? Enumerable.Empty<string>()));
            return Result.Succeeded;
        }
    }
}
