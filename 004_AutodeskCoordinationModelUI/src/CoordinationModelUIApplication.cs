using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExternalService;
using Autodesk.Revit.UI;

namespace Autodesk.CoordinationModelUI
{
   /// <summary>
   /// The add-in's start: registers the coordination model commands and adds the provider to the external
   /// data manager service. It also answers the provider's questions to the UI.
   /// </summary>
   public class CoordinationModelUIApplication : IExternalApplication
   {
      /// <summary>
      /// Set to "1" to turn off the cloud (Autodesk Docs) functions of the coordination models.
      /// </summary>
      public const string DisableCloudSetting = "COORDINATION_MODEL_DISABLE_CLOUD";

      public Result OnStartup(UIControlledApplication application)
      {
         CoordinationModelDataProvider.RegisterCommands();
         ExternalServiceRegistry.GetService(ExternalServices.BuiltInExternalServices.ExternalDataManagerService)
            .AddServer(new CoordinationModelDataProvider());
         return Result.Succeeded;
      }

      public Result OnShutdown(UIControlledApplication application)
      {
         return Result.Succeeded;
      }

      /// <summary>
      /// True when the setting turns the cloud functions off; it is read on each call.
      /// </summary>
      public static bool GetDisableCloudFunctionality()
      {
         return Environment.GetEnvironmentVariable(DisableCloudSetting) == "1";
      }

      /// <summary>
      /// Tells the user that a cloud model needs a valid sign-in.
      /// </summary>
      public static void ShowAuthenticationErrorDialog()
      {
         TaskDialog.Show("Autodesk Docs", "Sign in to your Autodesk account to reload this coordination model.");
      }

      /// <summary>
      /// Shows the elements in the document's view.
      /// </summary>
      public static void ShowElements(Document document, ICollection<ElementId> elementIds)
      {
         new UIDocument(document).ShowElements(elementIds);
      }
   }
}
