// Stand-in only, no part of the host's API: what the host's user does in a session (opens, closes a document,
// leaves the host idle, answers its task dialogs).
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit
{
    public static partial class StandInHost
    {
        /// <summary>The button the user clicks in the host's task dialogs; null clicks each dialog's default button.</summary>
        public static TaskDialogResult? DialogAnswer { get; set; }

        /// <summary>Opens the document in the host and shows its active view (ViewActivated).</summary>
        public static void OpenDocument(UIApplication application, Document document)
        {
            document.Application = application.Application;
            application.Application.ActiveDocument = document;
            application.Application.RaiseViewActivated(new ViewActivatedEventArgs(document));
        }

        /// <summary>Closes the document the host shows, telling the add-ins first (DocumentClosing).</summary>
        public static void CloseDocument(UIApplication application)
        {
            Document document = application.Application.ActiveDocument;
            if (document != null)
            {
                application.Application.RaiseDocumentClosing(document);
                application.Application.ActiveDocument = null;
            }
        }

        /// <summary>The host has nothing to do for a moment (Idling).</summary>
        public static void Idle(UIApplication application)
        {
            application.Application.RaiseIdling();
        }
    }
}
