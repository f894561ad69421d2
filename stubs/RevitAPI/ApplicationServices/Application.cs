// Plain stand-in of the host application's services: in-house debug warnings and the user's sign-in state.
namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        /// <summary>Whether the user is signed in to the host's cloud account; nobody is, unless a test says so.</summary>
        public static bool IsLoggedIn { get; set; }

        public static void PostInHouseDbgWarn(string message, string owner, string date)
        {
            StandInHost.Log.Add("warning: " + message);
        }
    }
}
