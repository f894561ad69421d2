/*
 * Hooks Revit's ID_LINKED_DWG (Manage Links) command so that it opens ManageLinkDlg, and passes
 * document and theme changes on to the open browser host. OnStartup binds the command and
 * subscribes to events only when the old Manage Links dialog is not enabled. OnShutdown repeats
 * that check before unsubscribing. Static properties hold the Revit application objects, captured
 * at startup and on each command run. IsDebugModeEnabled reads per-key debug flags from a
 * debug.ini file.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using UserInterfaceUtility.Framework.Locale;

namespace ExternalDataMgrUI
{
    public class App : IExternalApplication
    {
        [DllImport("kernel32")]
#pragma warning disable SYSLIB1054 // Managed static methods like this are not supported by source-generated P/Invokes
        private static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal, int size,
            string filePath);
#pragma warning restore SYSLIB1054 // Managed static methods like this are not supported by source-generated P/Invokes

        /// <summary>
        /// Within App this is assigned only in OnManageLinkExecute. Until the command first runs it
        /// stays null, so GetActiveDocument returns null and the journal calls in the event
        /// handlers have no application to use.
        /// </summary>
        public static UIApplication UIApp { get; protected set; }
        /// <summary>
        /// Captured in OnStartup. GetCurrentUsersAddinsDataFolderPath dereferences it without a
        /// check, while IsDebugModeEnabled returns false when it is null.
        /// </summary>
        public static UIControlledApplication UIControlApp { get; private set; }
        /// <summary>
        /// Set from the Revit UI language in OnStartup, and only on the branch that also makes the
        /// command binding.
        /// </summary>
        public static string Language { get; protected set; }

        public static string GetCurrentUsersAddinsDataFolderPath()
        {
            return UIControlApp.ControlledApplication.CurrentUsersAddinsDataFolderPath;
        }

        public static Document GetActiveDocument()
        {
            // The null-conditional chain yields null when no command has run yet or when no
            // document is active.
            return UIApp?.ActiveUIDocument?.Document;
        }

        public Result OnStartup(UIControlledApplication uiApp)
        {
            UIControlApp = uiApp;

            // Only if the old "Manage links" dialog is not enabled, to prevent appending
            // the data with an old "Manage links" dialog.
            if (!ExternalDataManagerUtils.IsOldManageLinksDlgEnabled())
            {
                // Regist an EventHandler for ID_LINKED_DWG command, so when the Manage Links button 
                // is clicked, our dialog will pop out.
                RevitCommandId revitCommandID = RevitCommandId.LookupCommandId("ID_LINKED_DWG");
                // The add-in binding takes over the built-in command: Executed runs
                // OnManageLinkExecute, and CanExecute decides whether the button is enabled.
                AddInCommandBinding revitCommand = uiApp.CreateAddInCommandBinding(revitCommandID);
                revitCommand.Executed += OnManageLinkExecute;
                revitCommand.CanExecute += CanManageLinkExecute;

                // Regist events for checking when a Revit document service is updating and then 
                // update the data grid in our dialog.
                uiApp.ControlledApplication.DocumentChanged += AppDocumentChanged;
                // ThemeChanged reads the current UITheme and hands it to the browser host's
                // HandleEvent under the name "ThemeChanged".
                uiApp.ThemeChanged += ThemeChanged;
                string language = uiApp.ControlledApplication.Language.ToString();
                Language = LocaleHelper.convertLanguage(language);
            }
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication uiApp)
        {
            // Uses the same condition as OnStartup, so the handlers removed here are the ones that
            // startup added.
            if (!ExternalDataManagerUtils.IsOldManageLinksDlgEnabled())
            {
                uiApp.ControlledApplication.DocumentChanged -= AppDocumentChanged;
                uiApp.ThemeChanged -= ThemeChanged;
            }
            return Result.Succeeded;
        }

        public void AppDocumentChanged(object sender, Autodesk.Revit.DB.Events.DocumentChangedEventArgs args)
        {
            try
            {
                // Changes are passed on only while an ExternalDataMgrBrowserHost instance exists;
                // otherwise the event is ignored.
                if (ExternalDataMgrBrowserHost.Instance != null)
                {
                    ExternalDataMgrBrowserHost.Instance.RaiseUpdateDataEvent();
                }
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException e)
            {
                // A Revit API failure while posting the update is written to the journal instead
                // of escaping the event handler.
                UIApp.Application.WriteJournalComment("Failed to post event in DocumentChanged: " + e.Message, false);
            }
        }

        public void ThemeChanged(object sender, ThemeChangedEventArgs args)
        {
            try
            {
                UITheme theme = UIThemeManager.CurrentTheme;
                // With no host, the theme is still read but sent nowhere.
                ExternalDataMgrBrowserHost.Instance?.HandleEvent("ThemeChanged", theme);
            }
            catch(Autodesk.Revit.Exceptions.ApplicationException e)
            {
                UIApp.Application.WriteJournalComment("Failed to get CurrentTheme in ThemeChanged: " + e.Message, false);
            } 
        }

        private void CanManageLinkExecute(object sender, CanExecuteEventArgs e)
        {
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                // A sender that is not a UIApplication is treated as an error rather than simply
                // disabling the command.
                throw new Exception("Invalid UIApplication.");
            }
            Document doc = uiApp.ActiveUIDocument?.Document;
            // To disable the Manage Links commands in some cases.
            if (doc == null || doc.IsReadOnly || ExternalDataManagerUtils.IsLinkCommandDisabledInDocument(doc))
            {
                // The command is disabled when there is no active document, when the document is
                // read-only, or when ExternalDataManagerUtils reports links disabled for that
                // document.
                e.CanExecute = false;
            }
            else
            {
                // When a document is opened, the command could be executed unless other commands are running.
                e.CanExecute = true;
            }
        }

        private void OnManageLinkExecute(object sender, ExecutedEventArgs e)
        {
            UIApplication uiApp = sender as UIApplication;
            if (uiApp == null)
            {
                throw new Exception("Invalid UIApplication.");
            }
            // Stores the application that ran the command, so GetActiveDocument and the event
            // handlers' journal calls can use it from then on.
            UIApp = uiApp;

            // Make sure the pending changes in active document had been committed when 
            // opening "Manage Links" dialog.
            Document doc = uiApp.ActiveUIDocument?.Document;
            if (doc != null)
            {
                ExternalDataManagerUtils.CompleteDocEditing(doc);
            }
            // Show the dialog.
            ManageLinkDlg.ShowDialog(uiApp);

        }

        /// <summary>
        /// Returns true only when debug.ini has the key debugMode under section [ExternalDataMgr]
        /// with the exact value 1. A missing file, a missing key, or a value such as "true" or
        /// "yes" gives false.
        /// </summary>
        public static bool IsDebugModeEnabled(string debugMode)
        {
            if (UIControlApp == null)
            {
                return false;
            }
            // check debug.ini under the journal folder first.
            string path = Path.Combine(Path.GetDirectoryName(UIControlApp.ControlledApplication.RecordingJournalFilename), "debug.ini");
            // The copy in the journal folder takes priority; the current-directory file is read
            // only when the journal-folder copy is absent.
            if (!File.Exists(path))
            {
                // check debug.ini under current directory.
                path = Path.Combine(Directory.GetCurrentDirectory(), "debug.ini");
                if (!File.Exists(path))
                {
                    return false;
                }
            }

            // Win32 GetPrivateProfileString writes at most cap characters including the
            // terminator, so longer values are cut short. When the key is missing it copies the
            // empty default, which then compares unequal to "1".
            int cap = 255;
            var stringbuilder = new StringBuilder(cap);
            GetPrivateProfileString("ExternalDataMgr", debugMode, "", stringbuilder, cap, path);

            return stringbuilder.ToString() == "1";
        }
    }
}
