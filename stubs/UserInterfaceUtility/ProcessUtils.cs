// Stand-in for the UI utility library's process helper: it records what it was asked to open (a page, a file) and
// starts nothing.
using System.Collections.Generic;

namespace UserInterfaceUtility.Framework.Processes
{
    public static class ProcessUtils
    {
        /// <summary>What the parts asked to open, in order.</summary>
        public static List<string> Started { get; } = new List<string>();

        public static void ProcessStart(string fileName, string arguments, bool useShellExecute, bool waitForInputIdle)
        {
            Started.Add(string.IsNullOrEmpty(arguments) ? fileName : fileName + " " + arguments);
        }
    }
}
