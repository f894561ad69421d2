// Stand-in only, no part of the host's API: the host's own acts that add-ins answer (asking whether a command can run,
// clicking it, changing a document or the theme) and its options.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit
{
    public static partial class StandInHost
    {
        /// <summary>The user's option for the host's old Manage Links dialog.</summary>
        public static bool OldManageLinksDialog { get; set; }

        /// <summary>Whether the host enables its command in the session: the binding an add-in made for it decides.</summary>
        /// <exception cref="InvalidOperationException">No add-in bound the command.</exception>
        public static bool CanExecute(UIControlledApplication application, UIApplication uiApp, string commandName)
        {
            return (Bound(application.getUIApplication(), commandName) ?? throw new InvalidOperationException("No add-in binds " + commandName + "."))
                .AskCanExecute(uiApp);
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
            AddInCommandBinding binding = Bound(application, name);
            if (binding == null || !binding.AskCanExecute(application))
            {
                return false;
            }
            binding.RaiseExecuted(application);
            return true;
        }

        /// <summary>A change to the document was committed; returns how many add-in handlers heard it.</summary>
        public static int ChangeDocument(UIControlledApplication application, Document document)
        {
            return application.getUIApplication().Application.RaiseDocumentChanged(document);
        }

        /// <summary>The user picks a theme; returns how many add-in handlers heard it.</summary>
        public static int ChangeTheme(UIControlledApplication application, UITheme theme)
        {
            UIThemeManager.CurrentTheme = theme;
            return application.RaiseThemeChanged();
        }

        private static AddInCommandBinding Bound(UIApplication application, string name)
        {
            return application.Application.CommandBindings.Values.FirstOrDefault(b => b.CommandId.Name == name);
        }
    }
}
