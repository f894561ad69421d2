/*
 * Drives the Twinmotion add-in through StandInHost on a machine layout that the constructor builds
 * in a temporary folder. The layout has an Engine folder with a facade dll, Twinmotion.exe, a
 * registry file naming the engine folder and 8192 MB of GPU memory. After startup a document opens
 * on a plan view, with 3D views {3D} and Camera. Tests switch views, click commands and fire idle,
 * save-as, delete and close events. They read journal and dialog lines from StandInHost.Log, plus
 * DatasmithRevitApplication.Messages, ProcessUtils.Started and the active FDocument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DatasmithRevitExporter;
using DatasmithRevitExporter.Substitution;
using TwinmotionForRevit;
using UserInterfaceUtility.Framework.Processes;
using Xunit;

// 008 as the host runs it: the add-in started, a document opened in a plan view with two 3D views, and the machine
// the renderer link checks (GPU memory, the renderer's install, the engine folder the registry names) set up by
// environment variables and files. WPF dialogs are not reached.
public class TwinmotionTests : IDisposable
{
    /// <summary>
    /// The synchronize command, which most tests click to reach Datasmith initialization and the
    /// direct link.
    /// </summary>
    private const string Sync = "ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE";
    /// <summary>
    /// Asset library folders, Library and Library2, read from the test output directory.
    /// </summary>
    private static readonly string Data = Path.Combine(AppContext.BaseDirectory, "Twinmotion");
    /// <summary>
    /// Asset ids: Oak is set on the tree's family symbol, and Birch is the pick expected after
    /// searching.
    /// </summary>
    private static readonly Guid Oak = new Guid("11111111-0000-4000-8000-000000000001");
    private static readonly Guid Birch = new Guid("11111111-0000-4000-8000-000000000002");
    /// <summary>
    /// Every environment variable the tests touch; each is cleared both before and after a test, so
    /// a value one test sets never reaches the next.
    /// </summary>
    private static readonly string[] Settings =
    {
        "DATASMITH_GPU_MEMORY_MB", "TWINMOTION_EXE", "REGISTRY_STANDIN_FILE", "SkipDatasmithRevitExporterInitialization",
        "IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization", "EnableDatasmithInitializationOnStartup",
        "EnableDatasmithRevitExporterVerboseLogging", "DisableTwinmotionSubstitution",
    };

    /// <summary>
    /// A folder per test holding the engine tree, executable, registry file and project paths;
    /// Dispose deletes it recursively.
    /// </summary>
    private readonly string m_folder = Directory.CreateTempSubdirectory("Revit.Tests.Twinmotion").FullName;
    private readonly string m_engine;
    private readonly UIControlledApplication m_application = new UIControlledApplication();
    private readonly UIApplication m_host;
    private readonly Document m_document;
    /// <summary>
    /// Cleared by the shutdown test, so Dispose does not shut the add-in down a second time.
    /// </summary>
    private bool m_running = true;

    public TwinmotionTests()
    {
        // Static state from earlier tests is reset: log, dialog answer, started processes,
        // Datasmith messages and substitution data.
        StandInHost.Log.Clear();
        StandInHost.DialogAnswer = null;
        ProcessUtils.Started.Clear();
        DatasmithRevitApplication.Messages.Clear();
        RenderingSubstitutionData.TwinMotionDynamicLibPath = null;
        RenderingSubstitutionData.ClearSubstitutionDataList();
        // A new session of the host: the add-in's one-time initialization not tried yet.
        DatasmithSetup.Initialized = false;
        // FailedToInitialize is non-public and static, so it is reset by reflection; left true,
        // later tests would journal "already failed to initialize".
        typeof(DatasmithSetup).GetField("FailedToInitialize", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        foreach (string name in Settings)
        {
            Environment.SetEnvironmentVariable(name, null);
        }

        m_engine = Path.Combine(m_folder, "Engine");
        foreach (string part in new[] { "Binaries", "Content", "Shaders" })
        {
            Directory.CreateDirectory(Path.Combine(m_engine, part));
        }
        // The facade dll only has to be present; the dll test deletes it to make loading fail.
        File.WriteAllText(Path.Combine(m_engine, "Binaries", "DatasmithFacadeCSharp.dll"), "");
        File.WriteAllText(Path.Combine(m_folder, "Twinmotion.exe"), "");
        // 8192 MB passes the GPU check, while the GPU test's 2048 MB fails it.
        Environment.SetEnvironmentVariable("DATASMITH_GPU_MEMORY_MB", "8192");
        Environment.SetEnvironmentVariable("TWINMOTION_EXE", Path.Combine(m_folder, "Twinmotion.exe"));
        // The registry is read from this file, and WriteRegistry points its RevitEngineDir at the
        // engine folder.
        Environment.SetEnvironmentVariable("REGISTRY_STANDIN_FILE", Path.Combine(m_folder, "registry.reg"));
        WriteRegistry();

        // The add-in starts before the document opens, so its handlers are subscribed when the
        // open happens.
        Assert.Equal(Result.Succeeded, new TwinmotionApplication().OnStartup(m_application));
        m_host = m_application.getUIApplication();
        m_document = NewDocument("{3D}", "Camera");
        StandInHost.OpenDocument(m_host, m_document);
    }

    public void Dispose()
    {
        if (m_running)
        {
            new TwinmotionApplication().OnShutdown(m_application);
        }
        foreach (string name in Settings)
        {
            Environment.SetEnvironmentVariable(name, null);
        }
        Directory.Delete(m_folder, true);
    }

    /// <summary>
    /// Each document sits at Project.rvt in the folder, with an active plan view named Level 1 and
    /// one View3D per name, added in order; that order decides the first-printable fallback.
    /// </summary>
    private Document NewDocument(params string[] views3D)
    {
        var document = new Document(Path.Combine(m_folder, "Project.rvt")) { ActiveView = new View { Name = "Level 1" } };
        document.AddElement(document.ActiveView);
        foreach (string name in views3D)
        {
            document.AddElement(new View3D { Name = name });
        }
        return document;
    }

    /// <summary>
    /// One key line and a quoted RevitEngineDir value; it is written again after the registry case
    /// of the initialization test deletes the file.
    /// </summary>
    private void WriteRegistry() => File.WriteAllText(Path.Combine(m_folder, "registry.reg"),
        "[HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\EpicGames\\Unreal Engine]\n\"RevitEngineDir\"=\"" + m_engine + "\"\n");

    /// <summary>
    /// Throws if no View3D, or more than one, has the name.
    /// </summary>
    private static View3D View3D(Document document, string name) => document.Elements.OfType<View3D>().Single(v => v.Name == name);

    private View3D View3D(string name) => View3D(m_document, name);

    private void Activate(View view) => m_host.ActiveUIDocument.ActiveView = view;

    private bool Click(string command) => StandInHost.ClickCommand(m_host, command);

    private Dictionary<string, bool> Buttons() => StandInHost.BoundCommands(m_host).ToDictionary(c => c.Name, c => c.Enabled);

    /// <summary>
    /// The link of the add-in's active document, or null when there is none.
    /// </summary>
    private static FDirectLink Link => FDocument.ActiveDocument?.ActiveDirectLinkInstance;

    /// <summary>
    /// Drops the "journal: TwinmotionForRevit " prefix, leaving lines such as "[Initialization]
    /// Initialized successfully.".
    /// </summary>
    private static List<string> Journal() => StandInHost.Log.Where(line => line.StartsWith("journal: "))
        .Select(line => line.Replace("journal: TwinmotionForRevit ", "")).ToList();

    private static List<string> Dialogs() => StandInHost.Log.Where(line => line.StartsWith("dialog: ")).ToList();

    /// <summary>
    /// Substitution settings stored in the document; listing and parameter binding follow this
    /// flag.
    /// </summary>
    private static void Enable(Document document, bool enabled = true) =>
        SubstitutionSettingsManager.writeSettings(document, new SubstitutionSettings { SubstitutionEnabled = enabled });

    /// <summary>
    /// Looked up anew on each use, so it reads null once shutdown unregisters the provider.
    /// </summary>
    private static IParamDefExternalButtonValueProvider ValueProvider =>
        ParamDefExternalButtonValueProviderRegistry.GetProvider(SharedParameterUtils.ParamGuid);

    [Fact]
    public void Startup_TakesTheNineCommandsOver_EnabledIn3DViewsOfAnOpenProjectDocument()
    {
        string[] in3D = { "ID_OPEN_IN_TWINMOTION", Sync, "ID_TWINMOTION_EXPORT_TO_DATASMITH_FILE" };
        // In the plan view all nine commands are bound, the three 3D-only ones are off, and five
        // in all are on.
        Dictionary<string, bool> inPlan = Buttons();
        Assert.Equal(9, inPlan.Count);
        Assert.All(in3D, id => Assert.False(inPlan[id]));
        Assert.Equal(5, inPlan.Count(button => button.Value));

        Activate(View3D("Camera"));
        Assert.All(in3D, id => Assert.True(Buttons()[id]));

        // A family document, or no open document, turns all nine off.
        m_document.IsFamilyDocument = true;
        Assert.All(Buttons().Values, Assert.False);
        m_document.IsFamilyDocument = false;
        StandInHost.CloseDocument(m_host);
        Assert.All(Buttons().Values, Assert.False);
    }

    [Fact]
    public void AutoSyncButtons_FollowTheLinksAutoSync()
    {
        Activate(View3D("Camera"));
        Assert.True(Click("ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE"));
        Assert.True(Link.bAutoSync);
        // Enable turns auto-sync on and disables its own button, and Disable turns it back on.
        Assert.False(Buttons()["ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE"]);

        Assert.True(Click("ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_DISABLE"));
        Assert.False(Link.bAutoSync);
        Assert.True(Buttons()["ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE"]);
        // Without the verbose setting, no [Verbose] lines are journaled.
        Assert.DoesNotContain(Journal(), line => line.StartsWith("[Verbose]"));
    }

    [Fact]
    public void Command_InitializesDatasmithOnce_LinksTheActive3DView_AndRunsItsHandler()
    {
        // Verbose logging adds the "Done executing" journal line.
        Environment.SetEnvironmentVariable("EnableDatasmithRevitExporterVerboseLogging", "1");
        Activate(View3D("Camera"));
        // Two clicks give one initialization and one link setup but two syncs, so Messages holds
        // four lines and the journal one success.
        Assert.True(Click(Sync));
        Assert.True(Click(Sync));

        Assert.Equal(new[]
        {
            "Datasmith initialized from " + m_engine, "Direct link set up for view 'Camera'",
            "Synced view 'Camera' (0 elements, substitution off)", "Synced view 'Camera' (0 elements, substitution off)",
        }, DatasmithRevitApplication.Messages);
        Assert.Single(Journal(), line => line == "[Initialization] Initialized successfully.");
        Assert.Contains("[Verbose] Done executing ID_TWINMOTION_DIRECT_LINK_SYNCHRONIZE.", Journal());
        Assert.Empty(Dialogs());
    }

    [Fact]
    public void Command_WithTooLittleGpuMemory_ShowsTheGpuDialog_UnlessTheCheckIsIgnored()
    {
        // At 2048 MB the GPU dialog shows and nothing is initialized; with the ignore option set,
        // the next click syncs and shows no second dialog.
        Environment.SetEnvironmentVariable("DATASMITH_GPU_MEMORY_MB", "2048");
        Activate(View3D("Camera"));
        Assert.True(Click(Sync));
        Assert.Equal(new[] { "dialog: GPU: Twinmotion for Revit is not supported" }, Dialogs());
        Assert.Empty(DatasmithRevitApplication.Messages);

        Environment.SetEnvironmentVariable("IgnoreGPUCompatibilityCheckForDatasmithRevitExporterInitialization", "1");
        Click(Sync);
        Assert.Single(Dialogs());
        Assert.Contains("Synced view 'Camera' (0 elements, substitution off)", DatasmithRevitApplication.Messages);
    }

    [Fact]
    public void Command_WithoutTheRenderer_ShowsTheInstallDialog_WhoseLinkOpensTheDownloads()
    {
        // Points at a missing executable, so the install dialog appears.
        Environment.SetEnvironmentVariable("TWINMOTION_EXE", Path.Combine(m_folder, "missing", "Twinmotion.exe"));
        Activate(View3D("Camera"));
        Click(Sync);
        // With no DialogAnswer set, the dialog is closed with Close and no process starts.
        Assert.Equal(new[]
        {
            "dialog: Twinmotion: Twinmotion is Required to Use the Export to Twinmotion Feature",
            "  link CommandLink1: Go to all downloads page",
            "  buttons: Close, footer: <a href=\"#\"> - Twinmotion For Revit</a>",
            "  clicked: Close",
        }, StandInHost.Log.Where(line => !line.StartsWith("journal: ")));
        Assert.Empty(ProcessUtils.Started);

        // Choosing the command link starts the downloads link, and Datasmith still stays
        // uninitialized.
        StandInHost.DialogAnswer = TaskDialogResult.CommandLink1;
        Click(Sync);
        Assert.Equal(new[] { TwinmotionTaskDialogs.DialogCommandLink_TM }, ProcessUtils.Started);
        Assert.False(DatasmithSetup.Initialized);
    }

    [Theory]
    [InlineData("registry", "Skipping initialization because RevitEngineDir registry was not found.")]
    [InlineData("Shaders", "Skipping initialization because the directory '{0}' was not found.")]
    [InlineData("option", "Skipping initialization (SkipDatasmithRevitExporterInitialization is set).")]
    public void Command_WhenDatasmithCannotStart_LogsWhy_AndTriesNoMoreThatSession(string broken, string why)
    {
        // Each case breaks one precondition: no registry file, no Shaders folder, or the skip
        // option. After the first two journal lines come the reason, with {0} filled by the
        // Shaders path, and the warning.
        string shaders = Path.Combine(m_engine, "Shaders");
        switch (broken)
        {
            case "registry": File.Delete(Path.Combine(m_folder, "registry.reg")); break;
            case "Shaders": Directory.Delete(shaders); break;
            default: Environment.SetEnvironmentVariable("SkipDatasmithRevitExporterInitialization", "1"); break;
        }
        Activate(View3D("Camera"));
        Click(Sync);
        Assert.Equal(new[] { "[Initialization] " + string.Format(why, shaders), "[Warning] Datasmith was not initialized. Can't execute the command." },
            Journal().Skip(2));

        // With every precondition restored, the same session still refuses, because the failure is
        // remembered until the constructor resets it.
        WriteRegistry();
        Directory.CreateDirectory(shaders);
        Environment.SetEnvironmentVariable("SkipDatasmithRevitExporterInitialization", null);
        StandInHost.Log.Clear();
        Click(Sync);
        Assert.Equal("[Initialization] Skipping initialization because already failed to initialize", Journal()[1]);
        Assert.Empty(DatasmithRevitApplication.Messages);
    }

    [Fact]
    public void Command_WhenTheFacadeLibraryCannotLoad_ShowsTheDllDialog()
    {
        // Without the facade dll, initialization throws; the exception is journaled, the dll
        // dialog shows and Initialized stays false.
        File.Delete(Path.Combine(m_engine, "Binaries", "DatasmithFacadeCSharp.dll"));
        Activate(View3D("Camera"));
        Click(Sync);
        Assert.Equal(new[] { "dialog: DirectLink: The dll could not be loaded" }, Dialogs());
        Assert.Contains(Journal(), line => line.StartsWith("[Initialization] Exception during Datasmith initialization - Unable to load DLL 'DatasmithFacadeCSharp'"));
        Assert.False(DatasmithSetup.Initialized);
    }

    [Fact]
    public void DirectLink_TakesTheActive3DView_ElseThe3DViewNamed3D_ElseTheFirstPrintableNonTemplateOne()
    {
        // Views are added in the order Template, Sheet, Camera, {3D}; Template is excluded as a
        // template and Sheet as not printable.
        Document document = NewDocument("Template", "Sheet", "Camera", "{3D}");
        View3D(document, "Template").IsTemplate = true;
        View3D(document, "Sheet").CanBePrinted = false;
        string Linked()
        {
            DatasmithSetup.SetActiveDirectLink(document);
            return Link?.SyncView.Name;
        }

        // Trace: the active view is the plan, so the view named {3D} is taken. Once it is renamed
        // to Perspective, the first printable non-template 3D view, Camera, is taken. With
        // Perspective active, Perspective is taken.
        Assert.Equal("{3D}", Linked());
        View3D(document, "{3D}").Name = "Perspective";
        Assert.Equal("Camera", Linked());
        document.ActiveView = View3D(document, "Perspective");
        Assert.Equal("Perspective", Linked());

        // With only a template 3D view, no link is made and a warning is journaled.
        Document noView = NewDocument("Template");
        View3D(noView, "Template").IsTemplate = true;
        DatasmithSetup.SetActiveDirectLink(noView);
        Assert.Null(Link);
        Assert.Equal("[Warning] Could not set up direct link - no 3d view found.", Journal().Last());
    }

    [Fact]
    public void Handlers_FollowTheActiveView_RebuildOnSaveAs_AutoSyncWhenIdle_AndDropTheLinkOnClose()
    {
        Activate(View3D("Camera"));
        Click(Sync);
        // Activating another 3D view after a sync adds a second link instance for it instead of
        // moving the first one.
        Activate(View3D("{3D}"));
        Assert.Equal("{3D}", Link.SyncView.Name);
        Assert.Equal(2, FDocument.ActiveDocument.DirectLinkInstances.Count);

        // Save As leaves a single instance, for the active view {3D}.
        m_document.SaveAs(Path.Combine(m_folder, "Copy.rvt"));
        Assert.Equal("{3D}", Assert.Single(FDocument.ActiveDocument.DirectLinkInstances).SyncView.Name);

        // Trace with auto-sync and substitution on: the first idle syncs 0 elements, the second
        // adds nothing, and after a wall is added the third syncs 1 element.
        Link.bAutoSync = true;
        Enable(m_document);
        DatasmithRevitApplication.Messages.Clear();
        StandInHost.Idle(m_host);
        StandInHost.Idle(m_host);
        m_document.AddElement(new Element { Name = "Wall" });
        StandInHost.Idle(m_host);
        Assert.Equal(new[] { "Synced view '{3D}' (0 elements, substitution on)", "Synced view '{3D}' (1 elements, substitution on)" },
            DatasmithRevitApplication.Messages);

        // Closing the document drops the active FDocument.
        StandInHost.CloseDocument(m_host);
        Assert.Null(FDocument.ActiveDocument);
    }

    [Fact]
    public void DeletingTheSyncedView_MovesTheLinkToAnother3DView_OrDropsItWhenNoneIsLeft()
    {
        Activate(View3D("Camera"));
        Click("ID_TWINMOTION_DIRECT_LINK_AUTOSYNC_ENABLE");
        // Deleting a view that is not 3D leaves the link on Camera.
        m_document.Delete(m_document.Elements.Single(e => e.Name == "Level 1").Id);
        Assert.Equal("Camera", Link.SyncView.Name);

        // Deleting the synced view moves the link to the remaining 3D view and turns auto-sync
        // off; deleting the last one drops the link, but the FDocument stays on the document.
        m_document.Delete(View3D("Camera").Id);
        Assert.Equal("{3D}", Link.SyncView.Name);
        Assert.False(Link.bAutoSync);

        m_document.Delete(View3D("{3D}").Id);
        Assert.Null(Link);
        Assert.Same(m_document, FDocument.ActiveDocument.RevitDoc);
    }

    [Fact]
    public void InitializationOnStartup_WhenAsked_LinksTheFirst3DViewActivated()
    {
        // With the startup option, Startup initializes at once but creates no document until a 3D
        // view is activated.
        Environment.SetEnvironmentVariable("EnableDatasmithInitializationOnStartup", "1");
        DatasmithSetup.Startup();
        Assert.True(DatasmithSetup.Initialized);
        Assert.Null(FDocument.ActiveDocument);

        Activate(View3D("Camera"));
        Assert.Equal("Camera", Link.SyncView.Name);
    }

    [Fact]
    public void Shutdown_StopsFollowingViews_AndUnregistersTheProviders()
    {
        Activate(View3D("Camera"));
        Click(Sync);
        // Shutdown unregisters the value provider, drops the active document, and stops a later
        // view activation from creating one.
        new TwinmotionApplication().OnShutdown(m_application);
        m_running = false;

        Assert.Null(ValueProvider);
        Assert.Null(FDocument.ActiveDocument);
        Activate(View3D("{3D}"));
        Assert.Null(FDocument.ActiveDocument);
    }

    [Fact]
    public void SubstitutionParameter_IsBoundToTheModelCategoriesTakingParameters_OnceAndOnlyWithSubstitutionOn()
    {
        // Built with the add-in's name, spec type and guid, so it matches the add-in's definition
        // as the bindings key.
        var definition = ExternalDefinition.Create(
            new ExternalDefinitionCreationOptions(SharedParameterUtils.ParamName, SpecTypeIdInternal.ExternalButton) { GUID = SharedParameterUtils.ParamGuid });
        // With substitution off, nothing is bound.
        SharedParameterUtils.CreateSubstituitionParameter(m_host);
        Assert.Null(m_document.ParameterBindings[definition]);

        Enable(m_document);
        SharedParameterUtils.CreateSubstituitionParameter(m_host);
        var binding = Assert.IsType<TypeBinding>(m_document.ParameterBindings[definition]);
        // These four categories are bound in this order, and a third call keeps the same binding
        // object.
        Assert.Equal(new[] { "Walls", "Doors", "Furniture", "Planting" }, binding.Categories.Select(c => c.Name));

        SharedParameterUtils.CreateSubstituitionParameter(m_host);
        Assert.Same(binding, m_document.ParameterBindings[definition]);
    }

    [Fact]
    public void ValueProvider_ShowsTheChosenAssetsName_FromTheLibraryPathItAdopts()
    {
        var tree = new Element { Name = "Tree", Category = Category.GetCategory(BuiltInCategory.OST_Planting) };
        var chair = new Element { Name = "Chair", Category = Category.GetCategory(BuiltInCategory.OST_Furniture) };
        m_document.AddElement(tree);
        m_document.AddElement(chair);
        // Only the tree gets an asset guid, so the chair shows <None>.
        RenderingSubstitutionUtils.SetGuidInFamilySymbol(tree, Oak);
        string Shown(Element element, string library)
        {
            m_host.Application.SetLibraryPaths(new Dictionary<string, string> { ["Twinmotion Library"] = library });
            return ValueProvider.GetStringRepresentation(m_document, element.Id, null);
        }

        // The name follows the folder set as "Twinmotion Library": the Oak guid reads Oak from
        // Library and from a folder that does not exist, and "Oak (new library)" from Library2.
        Assert.Equal("Oak", Shown(tree, Path.Combine(Data, "Library")));
        Assert.Equal("<None>", Shown(chair, Path.Combine(Data, "Library")));
        Assert.Equal("Oak", Shown(tree, Path.Combine(m_folder, "missing")));
        Assert.Equal("Oak (new library)", Shown(tree, Path.Combine(Data, "Library2")));
        Assert.Equal(SharedParameterUtils.ParamName, ValueProvider.GetParameterName(m_document, null));
    }

    [Fact]
    public void ValueProvider_IsListedWhereSubstitutionIsOn_ForALinkInTheHostDocumentToo()
    {
        // A linked document is listed only while both its own substitution and the host document's
        // are on; the disable option hides the host document even with substitution on.
        var link = new Document(Path.Combine(m_folder, "Link.rvt")) { IsLinked = true };
        Assert.False(ValueProvider.ShouldBeListed(m_document));
        Enable(m_document);
        Assert.True(ValueProvider.ShouldBeListed(m_document));
        Assert.False(ValueProvider.ShouldBeListed(link));
        Enable(link);
        Assert.True(ValueProvider.ShouldBeListed(link));
        Enable(m_document, false);
        Assert.False(ValueProvider.ShouldBeListed(link));

        Enable(m_document);
        Environment.SetEnvironmentVariable("DisableTwinmotionSubstitution", "1");
        Assert.False(ValueProvider.ShouldBeListed(m_document));
    }

    [Fact]
    public void SubstitutionViewModel_ListsTheCategorysAssets_ByLibraryFolderAndSearch_KeepingTheAssetChosen()
    {
        RenderingSubstitutionData.TwinMotionDynamicLibPath = Path.Combine(Data, "Library");
        // Built for Oak in Planting; with no path chosen, all four assets are listed, Person
        // included, and Oak is selected.
        var viewModel = new SubstitutionViewModel(Oak, Category.GetCategory(BuiltInCategory.OST_Planting).Id);
        IEnumerable<string> Names() => viewModel.Substitutions.Select(item => item.Name);
        Assert.Equal(new[] { "Oak", "Birch", "Boxwood", "Person" }, Names());
        Assert.Equal("Oak", viewModel.SelectedSubstitution.Name);

        // There is one root with All, Characters and Vegetation, and Vegetation/Trees narrows the
        // list to Oak and Birch.
        PathMenuItem root = Assert.Single(viewModel.PathMenuItems);
        Assert.Equal(new[] { "All", "Characters", "Vegetation" }, root.SubMenuItems.Select(item => item.Header));
        root.SubMenuItems[2].SubMenuItems.Single(item => item.Header == "Trees").Command.Execute(null);
        Assert.Equal("Library / Vegetation / Trees", viewModel.SelectedPath.FormattedPath);
        Assert.Equal(new[] { "Oak", "Birch" }, Names());

        // Vegetation's own command widens the list again, and searching "b" keeps Birch and
        // Boxwood; selecting the first item and then null still leaves Birch as the chosen guid.
        root.SubMenuItems[2].Command.Execute(null);
        viewModel.SearchText = "b";
        Assert.Equal(new[] { "Birch", "Boxwood" }, Names());
        viewModel.SelectedSubstitution = viewModel.Substitutions[0];
        viewModel.SelectedSubstitution = null;
        Assert.Equal(Birch, viewModel.SelectedItemGuid);
    }

    [Fact]
    public void PathMenuItem_FormatsItsPath_AndOnlyANonRootItemRunsItsCommand()
    {
        var selected = new List<PathMenuItem>();
        // TXT_ prefixes are dropped and parts are joined with " / " after the header. The root's
        // command does nothing, so only trees is recorded.
        var root = new PathMenuItem("/", "Library", selected.Add, true);
        var trees = new PathMenuItem("/TXT_Vegetation/TXT_Trees", "Trees", selected.Add);
        Assert.Equal("Library /", root.FormattedPath);
        Assert.Equal("Library / Vegetation / Trees", trees.FormattedPath);

        root.Command.Execute(null);
        trees.Command.Execute(null);
        Assert.Equal(new[] { trees }, selected);
    }
}
