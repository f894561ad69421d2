/*
 * Hands a directory path to an unmanaged export as a UTF-8 byte array.
 */
using System.Runtime.InteropServices;

namespace Autodesk.LibG
{
    public class AsmPreloader
    {
        public static void PreloadAsmLibraries(string baseDirectory)
        {
            byte[] directory = System.Text.Encoding.UTF8.GetBytes(baseDirectory);
            // Growing by one appends a zero byte, so the native side receives a null-terminated
            // string; for example, "C:\a" becomes five bytes.
            System.Array.Resize(ref directory, directory.Length + 1);
            ds_AsmPreloader_preload_asm_libraries(directory);
        }

        [DllImport("LibG.AsmPreloader.Unmanaged.dll", EntryPoint="ds_AsmPreloader_preload_asm_libraries")]
        public static extern void ds_AsmPreloader_preload_asm_libraries(byte[] asm_directory);
    }
}
