// Left out of the build: nothing calls it, and it calls LibG as a class where every other file uses the namespace.
namespace Autodesk.LibG
{
    internal class MeshUtils
    {
        public static void EnableAMTJournaling(string filePath)
        {
            LibG.enable_asm_journaling(filePath);
        }

        public static void DisableAMTJournaling()
        {
            LibG.disable_amt_journaling();
        }
    }
}
