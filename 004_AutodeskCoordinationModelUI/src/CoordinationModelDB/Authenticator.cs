using Autodesk.Revit.ApplicationServices;

namespace Autodesk.CoordinationModelDB
{
   public static class Authenticator
   {
      /// <summary>
      /// Cloud models need the user signed in to the host's account.
      /// </summary>
      public static bool IsLoginValid()
      {
         return Application.IsLoggedIn;
      }
   }
}
