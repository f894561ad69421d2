// Plain stand-in of the exporter's utilities: the renderer's install is found from TWINMOTION_EXE, a list of
// executable paths (separated like PATH), the first that exists.
using System;
using System.IO;
using System.Linq;

namespace DatasmithRevitExporter
{
    public static class FUtils
    {
        private const string TwinmotionExeVariable = "TWINMOTION_EXE";

        /// <returns>The install's folder name and the executable's path, or null when none is installed.</returns>
        public static Tuple<string, string> GetFirstCompatibleTMExePath()
        {
            string path = (Environment.GetEnvironmentVariable(TwinmotionExeVariable) ?? "")
                .Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(File.Exists);
            return path == null ? null : Tuple.Create(Path.GetFileName(Path.GetDirectoryName(path)), path);
        }
    }
}
