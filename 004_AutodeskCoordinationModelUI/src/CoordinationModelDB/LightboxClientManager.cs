using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.CoordinationModelDB
{
   /// <summary>
   /// The graphics client that draws the placed coordination models.
   /// </summary>
   public class LightboxClientManager
   {
      private static readonly LightboxClientManager s_instance = new LightboxClientManager();

      public static LightboxClientManager GetInstance()
      {
         return s_instance;
      }

      /// <summary>
      /// Redraws the view when a link among the elements has placed instances; a link with none shows
      /// nothing to redraw.
      /// </summary>
      public void RequestGraphicalUpdateForElements(Document document, ICollection<ElementId> elementIds)
      {
         bool isDrawn = elementIds.Select(id => ExternalDataTypeManager.GetExternalDataType(document, id))
            .Any(link => link != null && ExternalDataTypeManager.GetInstancesOfExternalDataType(document, link).Count > 0);
         if (isDrawn)
         {
            new UIDocument(document).RefreshActiveView();
         }
      }
   }
}
