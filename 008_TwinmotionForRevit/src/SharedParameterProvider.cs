/*
 * Supplies Revit with the text shown for the substitution shared parameter, registered under
 * SharedParameterUtils.ParamGuid. Each time the value is requested, it syncs the substitution
 * switch and drops the cached substitution data if Revit's Twinmotion Library path changed. It
 * then names the object whose GUID is stored on the element, or returns ParamDefault if there is
 * none. ShouldBeListed hides the parameter where substitution is off.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using DatasmithRevitExporter;
using System;
using Autodesk.Revit.UI;

namespace TwinmotionForRevit
{
    class SharedParameterProvider: IParamDefExternalButtonValueProvider
    {
        public static void Register()
        {
            ParamDefExternalButtonValueProviderRegistry.RegisterProvider(SharedParameterUtils.ParamGuid, new SharedParameterProvider());
        }

        public static void Unregister()
        {
            ParamDefExternalButtonValueProviderRegistry.UnregisterProvider(SharedParameterUtils.ParamGuid);
        }

        public string GetStringRepresentation(Document doc, ElementId elemId, ElementId paramId)
        {
            RenderingSubstitutionUtils.SetEnableTwinmotionSubstitution(DatasmithExporterInitialization.isSubstitutionEnabled(doc));

            IDictionary<string, string> libPaths = doc.Application.GetLibraryPaths();
            // The key must exist and point to an existing path; otherwise the cached library path
            // and data are left as they are.
            if (libPaths.ContainsKey("Twinmotion Library") && Path.Exists(libPaths["Twinmotion Library"]))
            {
                // The cached substitution list is cleared only when no path was recorded or the
                // new path differs, and the new path is stored.
                if (RenderingSubstitutionData.TwinMotionDynamicLibPath == null ||
                    RenderingSubstitutionData.TwinMotionDynamicLibPath !=
                    libPaths["Twinmotion Library"])
                {
                    RenderingSubstitutionData.TwinMotionDynamicLibPath =
                        libPaths["Twinmotion Library"];

                    RenderingSubstitutionData.ClearSubstitutionDataList();
                }
            }

            var element = doc.GetElement(elemId);
            Guid currentGUID = RenderingSubstitutionUtils.GetGuidFromFamilySymbol(element);
            // Guid.Empty means no substitution is stored on the element, so the default text is
            // shown.
            if (currentGUID != Guid.Empty)
            {
                return RenderingSubstitutionUtils.GetNameOfObject(currentGUID);
            }
            return SharedParameterUtils.ParamDefault;
        }

        public string GetParameterName(Document doc, ElementId paramID)
        {
            return SharedParameterUtils.ParamName;
        }

        public UpdaterId GetProviderId()
        {
            return new UpdaterId(TwinmotionApplication.ControlledRevitApp.ActiveAddInId, Guid.NewGuid());
        }

        public string GetProviderName()
        {
            return "SharedParameterProvider";
        }

        /// <summary>
        /// Better performance; Return true if it's enabled for this document
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool ShouldBeListed(Document doc)
        {
            // A linked document's parameter is listed only when substitution is enabled in both
            // that document and the host's active document.
            if (!doc.IsLinked)
            {
               return DatasmithExporterInitialization.isSubstitutionEnabled(doc);
            }
            else
            {
               var twinmotionApplication = TwinmotionApplication.RevitApp;
               var application = twinmotionApplication.getUIApplication();
               return DatasmithExporterInitialization.isSubstitutionEnabled(application.ActiveUIDocument.Document) 
                   && DatasmithExporterInitialization.isSubstitutionEnabled(doc);
            }
        }
    }
}
