/*
 * Shows the substitution settings dialog for the active document inside a transaction group, then
 * applies only what the user confirmed and changed. The document's stored settings seed a view
 * model along with the current library path, and the dialog edits that view model. If the enabled
 * flag changed, the settings are written back and, when substitution became enabled, the shared
 * substitution parameter is created. If the library path changed, Revit's library path map gets a
 * "Twinmotion Library" entry and the lib path setup runs again. The group is assimilated at the
 * end.
 */
#region Using Directives

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter;
using DatasmithRevitExporter.Substitution;
using System.Collections.Generic;

#endregion

namespace TwinmotionForRevit;
#region SubstitutionSettingsRevitCommand

[Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
public class SubstitutionSettingsRevitCommand : IExternalCommand
{
    public static Result ExecuteFunc(UIApplication InUIApplication, ref string OutCommandMessage, ElementSet OutElements)
    {
        // A transaction group lets the settings write and the parameter creation run as inner
        // transactions that assimilation merges into one undo entry.
        using (var transaction =
               new TransactionGroup(InUIApplication.ActiveUIDocument.Document, "Substitution Settings"))
        {
            transaction.Start();

            var currentSubSettings = SubstitutionSettingsManager.readSettings(InUIApplication.ActiveUIDocument.Document);
            var viewModel = new SubstitutionSettingsViewModel(currentSubSettings, RenderingSubstitutionData.SubstitutionLibPath);
            var dialog = new SubstitutionSettingsDialog(InUIApplication, viewModel);
            // userSelected is true only when the dialog returned true, so cancelling skips both
            // update blocks below.
            var userSelected = dialog.ShowDialog().Value;
            
            // Writes only when the flag actually differs, so confirming without changes leaves the
            // document untouched.
            if(userSelected && currentSubSettings.SubstitutionEnabled != viewModel.SubstitutionEnabled)
            {
                currentSubSettings.SubstitutionEnabled = viewModel.SubstitutionEnabled;

                SubstitutionSettingsManager.writeSettings(InUIApplication.ActiveUIDocument.Document, currentSubSettings);

                if (currentSubSettings.SubstitutionEnabled)
                {
                    // This has to be done in the context of an transaction
                    SharedParameterUtils.CreateSubstituitionParameter(InUIApplication);
                }
            }

            // Compares against the static path handed to the view model, so only a path the user
            // edited is pushed to Revit.
            if (userSelected && RenderingSubstitutionData.SubstitutionLibPath != viewModel.TMLibPath)
            {
                // Note: This call doesn't accept UIApplication
                var uiControlledApp = new UIControlledApplication(InUIApplication);
                IDictionary<string, string> libDictionary = uiControlledApp.ControlledApplication.GetLibraryPaths();
                
                // Updates the existing entry or adds a new one, so the key appears exactly once in
                // the map.
                if (libDictionary.ContainsKey("Twinmotion Library")) 
                {
                    libDictionary["Twinmotion Library"] = viewModel.TMLibPath;
                }
                else
                {
                    libDictionary.Add("Twinmotion Library", viewModel.TMLibPath);
                }

                uiControlledApp.ControlledApplication.SetLibraryPaths(libDictionary);

                // Runs after SetLibraryPaths so the setup reads the new path.
                RenderingSubstitutionUtils.SetupTwinMotionLibPath(uiControlledApp);
            }

            // Merges the inner transactions into one undoable entry, including when nothing was
            // changed.
            transaction.Assimilate();
        }

        return Result.Succeeded;
    }

    /// <summary>
    /// Forwards to the static ExecuteFunc so callers without ExternalCommandData, such as command
    /// bindings and dialog links, can share the same logic.
    /// </summary>
    public Result Execute(ExternalCommandData InCommandData, ref string OutCommandMessage,
        ElementSet OutElements)
    {
        return ExecuteFunc(InCommandData.Application, ref OutCommandMessage, OutElements);
    }

}
#endregion
