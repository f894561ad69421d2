// Plain stand-in of the SAP2000 v20 API's Helper: attaches to the one running program this stand-in holds.
using System.Runtime.InteropServices;

namespace SAP2000v20
{
    public class Helper
    {
        private const string SapObjectProgId = "CSI.SAP2000.API.SapObject";
        private static readonly cOAPI RunningProgram = new cOAPI();

        public cOAPI GetObject(string progId)
        {
            if (progId != SapObjectProgId)
            {
                throw new COMException("No running instance of the program found or failed to attach: " + progId);
            }
            return RunningProgram;
        }
    }
}
