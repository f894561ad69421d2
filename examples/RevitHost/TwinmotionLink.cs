using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter;
using DatasmithRevitExporter.Substitution;
using TwinmotionForRevit;

// 008's part of the start. Fill installs what the add-in finds on a machine (the engine folder named by the registry
// stand-in's file, the renderer's asset library), adds views and two family types to the document as saved (one with
// a substitution chosen, substitution on) and opens it in the host. The commands act as the host's user.
internal static class TwinmotionLink
{
    private static readonly Guid Oak = new Guid("6f1d2c3b-0000-4000-8000-000000000001");

    public static void Fill(Document document, string folder)
    {
        string engine = Path.Combine(folder, "Engine");
        foreach (string part in new[] { "Binaries", "Content", "Shaders" })
        {
            Directory.CreateDirectory(Path.Combine(engine, part));
        }
        File.WriteAllText(Path.Combine(engine, "Binaries", DatasmithRevitApplication.FacadeLibrary + ".dll"), "facade");
        Directory.CreateDirectory(Path.Combine(folder, "Twinmotion"));
        File.WriteAllText(Path.Combine(folder, "Twinmotion", "Twinmotion.exe"), "renderer");
        string registry = Path.Combine(folder, "registry.reg");
        File.WriteAllText(registry, "[HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\EpicGames\\Unreal Engine]\n\"RevitEngineDir\"=\"" + engine + "\"\n");
        Environment.SetEnvironmentVariable("REGISTRY_STANDIN_FILE", registry);
        string library = Directory.CreateDirectory(Path.Combine(folder, "TM_Library")).FullName;
        File.WriteAllLines(Path.Combine(library, RenderingSubstitutionData.IndexFile), new[]
        {
            Oak + "\tOak\t/TXT_Vegetation/TXT_Trees\tOST_Planting",
            "6f1d2c3b-0000-4000-8000-000000000002\tBirch\t/TXT_Vegetation/TXT_Trees\tOST_Planting",
            "6f1d2c3b-0000-4000-8000-000000000003\tArmchair\t/TXT_Furniture\tOST_Furniture",
        });

        document.AddElement(new View { Name = "Level 1" });
        document.AddElement(new View3D { Name = "3D template", IsTemplate = true });
        document.AddElement(new View3D { Name = "Camera 1" });
        document.AddElement(new View3D { Name = "Camera 2" });
        var tree = new Element { Name = "Tree", Category = Category.GetCategory(BuiltInCategory.OST_Planting) };
        document.AddElement(tree);
        document.AddElement(new Element { Name = "Chair", Category = Category.GetCategory(BuiltInCategory.OST_Furniture) });
        RenderingSubstitutionUtils.SetGuidInFamilySymbol(tree, Oak);
        SubstitutionSettingsManager.writeSettings(document, new SubstitutionSettings { SubstitutionEnabled = true });

        UIApplication application = TwinmotionApplication.RevitApp.getUIApplication();
        application.Application.SetLibraryPaths(new Dictionary<string, string> { ["Twinmotion Library"] = library });
        StandInHost.OpenDocument(application, document);
    }

    public static void AddTo(Dictionary<string, Action<Document, string>> commands)
    {
        commands["buttons"] = Buttons;     // buttons               the renderer link's buttons of the host, enabled or not
        commands["click"] = Click;         // click:<command id>    clicks the button (ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE...)
        commands["view"] = ActivateView;   // view:<name>           shows the view
        commands["delete"] = Delete;       // delete:<name>         deletes the element
        commands["idle"] = Idle;           // idle                  the host idles
        commands["saveas"] = SaveAs;       // saveas:<path>         saves the document under another name
        commands["close"] = Close;         // close                 closes the document
        commands["param"] = Parameter;     // param:<element name>  the substitution parameter as the properties palette shows it
        commands["answer"] = Answer;       // answer:<button>       the button clicked in the next task dialogs (CommandLink1, Close); answer: their default
        commands["set"] = Set;             // set:<name>=<value>    sets an environment variable (TWINMOTION_EXE, DATASMITH_GPU_MEMORY_MB, options)
    }

    private static UIApplication Host => TwinmotionApplication.RevitApp.getUIApplication();

    private static void Buttons(Document document, string arg)
    {
        foreach ((string name, bool enabled) in StandInHost.BoundCommands(Host))
        {
            Console.WriteLine("  " + name + (enabled ? "" : " (disabled)"));
        }
    }

    private static void Click(Document document, string arg)
    {
        if (!StandInHost.ClickCommand(Host, arg))
        {
            Console.WriteLine("  not run: " + arg + " is disabled or not taken over");
        }
    }

    private static void ActivateView(Document document, string arg)
    {
        Host.ActiveUIDocument.ActiveView = Named<View>(document, arg);
    }

    private static void Delete(Document document, string arg)
    {
        document.Delete(Named<Element>(document, arg).Id);
    }

    private static void Idle(Document document, string arg)
    {
        StandInHost.Idle(Host);
    }

    private static void SaveAs(Document document, string arg)
    {
        document.SaveAs(arg);
    }

    private static void Close(Document document, string arg)
    {
        StandInHost.CloseDocument(Host);
    }

    private static void Parameter(Document document, string arg)
    {
        IParamDefExternalButtonValueProvider provider = ParamDefExternalButtonValueProviderRegistry.GetProvider(new Guid("A349D65E-E07E-4959-9CFD-CE3AB4245AA4"));
        Console.WriteLine("  " + provider.GetParameterName(document, null) + (provider.ShouldBeListed(document) ? "" : " (not listed)")
            + " = " + provider.GetStringRepresentation(document, Named<Element>(document, arg).Id, null));
    }

    private static void Answer(Document document, string arg)
    {
        StandInHost.DialogAnswer = arg.Length > 0 ? Enum.Parse<TaskDialogResult>(arg) : null;
    }

    private static void Set(Document document, string arg)
    {
        string[] parts = arg.Split('=', 2);
        Environment.SetEnvironmentVariable(parts[0], parts.Length > 1 && parts[1].Length > 0 ? parts[1] : null);
    }

    private static T Named<T>(Document document, string name) where T : Element
    {
        return document.Elements.OfType<T>().FirstOrDefault(e => e.Name == name) ?? throw new ArgumentException("No element is named " + name);
    }
}
