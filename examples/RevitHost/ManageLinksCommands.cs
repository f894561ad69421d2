using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ExternalDataMgrUI;

// 006's part of the start: the host's Manage Links button (ID_LINKED_DWG), which 006 binds at startup, and the host's
// events it listens to. The dialog is WPF, and so is the page's host object, which only the dialog makes (its
// constructor takes the dialog): they are followed through the code, not run, and clicking the button prints where
// the run stops.
internal static class ManageLinksCommands
{
    private const string ManageLinks = "ID_LINKED_DWG";

    public static void AddTo(Dictionary<string, Action<Document, string>> commands)
    {
        commands["manage"] = Manage;    // manage[:nodoc|readonly|linksoff]   clicks Manage Links with no document open, on a
                                        //                                     read-only document or one whose links are off
        commands["theme"] = Theme;      // theme:<Light|Dark>                  the user picks a theme
        commands["changed"] = Changed;  // changed                             the host commits a change to the document
    }

    private static void Manage(Document document, string arg)
    {
        // The host's session shows the document; "nodoc" asks in a session with none open.
        UIApplication uiApp = arg == "nodoc" ? new UIApplication(new Autodesk.Revit.ApplicationServices.Application()) : App.UIControlApp.getUIApplication();
        document.IsReadOnly = arg == "readonly";
        document.LinkCommandsDisabled = arg == "linksoff";
        try
        {
            bool enabled = StandInHost.CanExecute(App.UIControlApp, uiApp, ManageLinks);
            Console.WriteLine("  " + ManageLinks + (enabled ? " enabled: clicked" : " disabled"));
            if (enabled)
            {
                StandInHost.ClickCommand(uiApp, ManageLinks);
            }
        }
        catch (InvalidOperationException e)
        {
            Console.WriteLine("  " + e.Message + " The host shows its own dialog.");
        }
        finally
        {
            document.IsReadOnly = false;
            document.LinkCommandsDisabled = false;
        }
    }

    private static void Theme(Document document, string arg)
    {
        int heard = StandInHost.ChangeTheme(App.UIControlApp, Enum.Parse<UITheme>(arg, true));
        Console.WriteLine("  theme " + UIThemeManager.CurrentTheme + ": ThemeChanged heard by " + heard + " add-in handler(s)");
    }

    private static void Changed(Document document, string arg)
    {
        Console.WriteLine("  DocumentChanged heard by " + StandInHost.ChangeDocument(App.UIControlApp, document) + " add-in handler(s)");
    }
}
