using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
   public static class Utilities
   {
      /// <summary>
      /// An Autodesk Docs link names the hub and the model it comes from.
      /// </summary>
      public static bool IsValidAutodeskDocsLink(ExternalDataType link)
      {
         return !string.IsNullOrEmpty(link?.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.hubName.ToString()))
            && !string.IsNullOrEmpty(link.GetProperty(BIM360ExternalDataTypeServer.LinkProperties.modelName.ToString()));
      }
   }
}
