// Stand-in only, no part of the host's API: what the host's user does in a session (opens, closes a document,
// leaves the host idle, clicks a command of its ribbon, answers its task dialogs).
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>The host's commands that add-ins took over, each with whether its button is enabled now.</summary>
        public static IList<(string Name, bool Enabled)> BoundCommands(UIApplication application)
        {
            return application.Application.CommandBindings.Values.Select(b => (b.CommandId.Name, b.AskCanExecute(application))).ToList();
        }

        /// <summary>Clicks the host's command: runs the add-in's binding when its button is enabled.</summary>
        /// <returns>False when no add-in took the command over or its button is disabled.</returns>
        public static bool ClickCommand(UIApplication application, string name)
        {
            AddInCommandBinding binding = application.Application.CommandBindings.Values.FirstOrDefault(b => b.CommandId.Name == name);
            if (binding == null || !binding.AskCanExecute(application))
            {
                return false;
            }
            binding.RaiseExecuted(application);
            return true;
        }
    }
}
