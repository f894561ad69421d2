// Plain stand-in of the host's UI side: the add-in contract, the documents' UI (show, redraw) and task dialogs.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    /// <summary>What the host hands each add-in at startup and shutdown.</summary>
    public partial class UIControlledApplication
    {
        public UIControlledApplication()
        {
        }
    }

    public partial class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        /// <summary>Zooms the active view to the elements.</summary>
        /// <exception cref="InvalidOperationException">The document has no active view.</exception>
        public void ShowElements(ICollection<ElementId> elementIds)
        {
            View view = Document.ActiveView ?? throw new InvalidOperationException("The document has no view to show elements in.");
            view.ShownElementIds = new SortedSet<ElementId>(elementIds);
        }

        public void RefreshActiveView()
        {
            if (Document.ActiveView != null)
            {
                StandInHost.Log.Add("redraw: " + Document.ActiveView.Name);
            }
        }
    }

    public partial class TaskDialog
    {
        public static void Show(string title, string mainInstruction)
        {
            StandInHost.Log.Add("dialog: " + title + ": " + mainInstruction);
        }
    }
}
