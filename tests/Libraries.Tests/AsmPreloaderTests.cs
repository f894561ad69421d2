/*
 * Checks that AsmPreloader.PreloadAsmLibraries passes a folder to the native library, read back as
 * UTF-8, and throws ArgumentNullException on null.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Autodesk.LibG;
using Xunit;

public class AsmPreloaderTests
{
    [DllImport("LibG.AsmPreloader.Unmanaged.dll")]
    private static extern IntPtr ds_AsmPreloader_preloaded_directory();

    [Fact]
    public void PreloadHandsTheFolderToTheKernel()
    {
        // The space and the "é" in the folder name check that the path survives marshalling as
        // UTF-8.
        string folder = Directory.CreateTempSubdirectory("asm libraries é").FullName;

        AsmPreloader.PreloadAsmLibraries(folder);

        Assert.Equal(folder, Marshal.PtrToStringUTF8(ds_AsmPreloader_preloaded_directory()));
    }

    [Fact]
    public void NullFolderThrowsBeforeAnyNativeCall()
    {
        Assert.Throws<ArgumentNullException>(() => AsmPreloader.PreloadAsmLibraries(null));
    }
}
