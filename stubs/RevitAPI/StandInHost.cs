// Stand-in only, no part of the host's API: what the plain host showed its user, and the answer its file dialogs give.
using System.Collections.Generic;

namespace Autodesk.Revit
{
    public static partial class StandInHost
    {
        /// <summary>Dialogs, warnings and redraws of the host, in order; the start prints them.</summary>
        public static List<string> Log { get; } = new List<string>();

        /// <summary>The file the user picks in the host's file dialogs; null cancels them.</summary>
        public static string PickedFile { get; set; }

        internal static string AskForFile(string dialog)
        {
            Log.Add("dialog: " + dialog + ": " + (PickedFile ?? "cancelled"));
            return PickedFile;
        }
    }
}
