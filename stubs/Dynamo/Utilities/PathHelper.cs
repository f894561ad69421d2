// Plain stand-in of the host's DynamoUtilities.PathHelper: tells whether a file holds JSON.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DynamoUtilities
{
    public static partial class PathHelper
    {
        /// <summary>
        /// Reads the file and returns true when its text parses as JSON; otherwise false, with what failed.
        /// </summary>
        public static bool isValidJson(string path, out string fileContents, out Exception ex)
        {
            fileContents = null;
            ex = null;
            try
            {
                fileContents = File.ReadAllText(path);
                JToken.Parse(fileContents);
                return true;
            }
            catch (Exception e)
            {
                ex = e;
                return false;
            }
        }
    }
}
