using System;
using Autodesk.Revit.DB;

namespace Autodesk.CoordinationModelDB
{
   /// <summary>
   /// The server that owns the coordination model link types of a document: their property names, their
   /// status and the placement for shared positioning.
   /// </summary>
   public class BIM360ExternalDataTypeServer
   {
      /// <summary>
      /// The server id under which the document keeps coordination model link types.
      /// </summary>
      public static readonly Guid Id = new Guid("4ba88162-e72e-4901-b446-1e25081ad74a");

      /// <summary>
      /// The names of a link's properties.
      /// </summary>
      public enum LinkProperties
      {
         id,
         hubName,
         modelName,
         path,
         pathType,
         size,
         modelVersion
      }

      private static readonly BIM360ExternalDataTypeServer s_instance = new BIM360ExternalDataTypeServer();

      public static BIM360ExternalDataTypeServer GetBIM360ExternalDataTypeServer()
      {
         return s_instance;
      }

      /// <summary>
      /// A local link whose file is not found is missing; otherwise the link is loaded or not.
      /// </summary>
      public ExternalDataTypeStatus GetStatus(Document document, ElementId linkId, ExternalDataType link)
      {
         if (link == null)
         {
            return ExternalDataTypeStatus.Undefined;
         }

         bool isCloud = link.GetProperty(LinkProperties.pathType.ToString()) == "Cloud" || Utilities.IsValidAutodeskDocsLink(link);
         if (!isCloud && !System.IO.File.Exists(PathUtilities.MakeAbsolutePathFromDocument(document, link.DataSource)))
         {
            return ExternalDataTypeStatus.Missing;
         }

         return link.IsLoaded ? ExternalDataTypeStatus.LoadedIntoMemory : ExternalDataTypeStatus.NotLoaded;
      }

      /// <summary>
      /// The host project's shared position, with which a model is placed by shared positioning.
      /// </summary>
      public static Transform GetProjectPositionTransform(Document document)
      {
         return document.ProjectPosition;
      }
   }
}
