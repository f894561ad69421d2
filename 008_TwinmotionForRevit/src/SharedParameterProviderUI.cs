/*
 * Handles a click on the substitution parameter's button. It checks that substitution is enabled
 * and library data exists. It then opens RenderingSubstitutionSelection, owned by Revit's main
 * window, with a view model seeded from the element's current GUID and category. If the dialog is
 * confirmed, the chosen GUID is written back. The result is false when the dialog is not shown or
 * not confirmed; otherwise it is whatever SetGuidInFamilySymbol returns.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter;
using System;

namespace TwinmotionForRevit
{
    /// <summary>
    /// Changes the view value and choices for the shared parameter
    /// </summary>
    class SharedParameterProviderUI : IParamDefExternalButtonUIProvider
    {
        public static void Register()
        {
            ParamDefExternalButtonUIProviderRegistry.RegisterProvider(SharedParameterUtils.ParamGuid, new SharedParameterProviderUI());
        }

        public static void Unregister()
        {
            ParamDefExternalButtonUIProviderRegistry.UnregisterProvider(SharedParameterUtils.ParamGuid);
        }

        public bool OnClickedButton(Document doc, ElementId elemId, ElementId paramId)
        {
            if(!DatasmithExporterInitialization.isSubstitutionEnabled(doc))
            {
                TaskDialog.Show("Revit", "Substitution is turned off?");
                return false;
            }

            if (!RenderingSubstitutionData.HasSubstitutionData())
            {
                TwinmotionTaskDialogs.ShowMissingTwinmotionLibrary(new UIApplication(doc.Application));
                return false;
            }

            // VirtualizingWrapPanel.dll is loaded from the add-in's own folder, when present,
            // before the dialog is created.
            string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            var pluginFolder = System.IO.Path.GetDirectoryName(assemblyLocation);
            string libFile = pluginFolder + "\\VirtualizingWrapPanel.dll";
            if (System.IO.File.Exists(libFile))
                System.Reflection.Assembly.LoadFrom(libFile);

            Element element = doc.GetElement(elemId);
            Guid currentGUID = RenderingSubstitutionUtils.GetGuidFromFamilySymbol(element);
            SubstitutionViewModel substitutionViewModel = new SubstitutionViewModel(currentGUID, element.Category.Id);

            var dlg = new RenderingSubstitutionSelection(substitutionViewModel);

            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(dlg);
            UIDocument ui = new UIDocument(doc);
            // Setting the owner handle ties the modal dialog to Revit's main window.
            helper.Owner = ui.Application.MainWindowHandle;

            bool? result = dlg.ShowDialog();

            if (!result.Value)
            {
                return false;
            }

            // A cleared selection passes Guid.Empty here.
            return RenderingSubstitutionUtils.SetGuidInFamilySymbol(element, substitutionViewModel.SelectedItemGuid);
        }

        public UpdaterId GetProviderId()
        {
            return new UpdaterId(TwinmotionApplication.ControlledRevitApp.ActiveAddInId, Guid.NewGuid());
        }

        public string GetProviderName()
        {
            return "SharedParameterProvider";
        }
    }

}
