using System;
using System.Runtime.InteropServices;
using Autodesk.LibG;
using DSLine = Autodesk.DesignScript.Geometry.Line;
using DSPoint = Autodesk.DesignScript.Geometry.Point;

// The libraries' example: runs each job of the geometry libraries once and prints what comes back.
// Usage: dotnet run --project examples/Geometry -- <folder to preload>
internal static class Program
{
    [DllImport("LibG.AsmPreloader.Unmanaged.dll")]
    private static extern IntPtr ds_AsmPreloader_preloaded_directory();

    private static int Main(string[] args)
    {
        string folder = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
        AsmPreloader.PreloadAsmLibraries(folder);
        Console.WriteLine("preloaded: " + Marshal.PtrToStringUTF8(ds_AsmPreloader_preloaded_directory()));

        Sap2000Frames();
        return 0;
    }

    // 003: two frames made by the nodes and baked into the running SAP2000 model.
    private static void Sap2000Frames()
    {
        var column = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 0), DSPoint.ByCoordinates(0, 0, 3)), "COL300");
        var beam = DynamoSap2000V20.Geometry.FrameModel(
            DSLine.ByStartPointEndPoint(DSPoint.ByCoordinates(0, 0, 3), DSPoint.ByCoordinates(5, 0, 3)), "BEAM200");
        DynamoSap2000V20.Geometry.Bake(column);
        DynamoSap2000V20.Geometry.Bake(beam);
        foreach (var frame in DynamoSap2000V20.Geometry.model.FrameObj.Frames)
        {
            Console.WriteLine("SAP2000 frame " + frame);
        }
    }
}
