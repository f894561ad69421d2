// Stand-in only, no part of the host's API: the host's own acts that add-ins answer (clicking a command, changing a
// document or the theme) and its options.
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit
{
    public static partial class StandInHost
    {
        /// <summary>The user's option for the host's old Manage Links dialog.</summary>
        public static bool OldManageLinksDialog { get; set; }

        /// <summary>Whether the host enables its command: the binding an add-in made for it decides.</summary>
        /// <exception cref="InvalidOperationException">No add-in bound the command.</exception>
        public static bool CanExecute(UIControlledApplication application, UIApplication uiApp, string commandName)
        {
            return Binding(application, commandName).RaiseCanExecute(uiApp);
        }

        /// <summary>The user clicks the host's command: it runs as the add-in that bound it says.</summary>
        /// <exception cref="InvalidOperationException">No add-in bound the command.</exception>
        public static void Execute(UIControlledApplication application, UIApplication uiApp, string commandName)
        {
            Binding(application, commandName).RaiseExecuted(uiApp);
        }

        /// <summary>A change to the document was committed; returns how many add-in handlers heard it.</summary>
        public static int ChangeDocument(UIControlledApplication application, Document document)
        {
            return application.ControlledApplication.RaiseDocumentChanged(document);
        }

        /// <summary>The user picks a theme; returns how many add-in handlers heard it.</summary>
        public static int ChangeTheme(UIControlledApplication application, UITheme theme)
        {
            UIThemeManager.CurrentTheme = theme;
            return application.RaiseThemeChanged();
        }

        private static AddInCommandBinding Binding(UIControlledApplication application, string commandName)
        {
            return application.GetBinding(commandName) ?? throw new InvalidOperationException("No add-in binds " + commandName + ".");
        }
    }
}
