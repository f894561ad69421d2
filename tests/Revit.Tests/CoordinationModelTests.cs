/*
 * Drives the coordination-model add-in the way a host would. The constructor resets static state,
 * runs the add-in's OnStartup and fetches its external data manager server by id. Each test then
 * builds links in a fresh document and calls the server's data, tool, command and path-type
 * methods. A link is an ExternalDataType whose key–value properties (id, path, pathType, size and
 * others) decide the row the server shows, and Place adds instances of it. Run and Disabled list
 * rows or tools before issuing the command query. Effects are read back from document elements,
 * the active view and StandInHost.Log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.CoordinationModelDB;
using Autodesk.CoordinationModelUI;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using BuiltIn = Autodesk.Revit.UI.ExternalDataManagerCommands.BuiltInExternalDataManagerCommands;
using Provider = Autodesk.CoordinationModelUI.CoordinationModelDataProvider;

// 004 as the host runs it: the add-in started, its server taken from the external data manager service, a document
// whose link files sit in Links/ beside the project file.
public class CoordinationModelTests : IDisposable
{
    /// <summary>
    /// Project.rvt and the Links folder resolve under the test output directory. SiteFile must
    /// exist there and MissingFile must not, which is what gives the MEP row its Missing status.
    /// </summary>
    private static readonly string Folder = AppContext.BaseDirectory;
    private static readonly string SiteFile = Path.Combine(Folder, "Links", "site.nwc");
    private static readonly string MissingFile = Path.Combine(Folder, "Links", "mep.nwc");

    /// <summary>
    /// xUnit builds a new instance per test, so each test starts with its own document.
    /// </summary>
    private readonly Document m_document = NewDocument(Path.Combine(Folder, "Project.rvt"));
    private readonly IExternalDataManagerServer m_server;

    public CoordinationModelTests()
    {
        // These values are static and outlive a test. The log, the file the pick dialog answers
        // (null acts as a cancelled pick), sign-in and the cloud switch are reset so earlier tests
        // leave nothing behind.
        StandInHost.Log.Clear();
        StandInHost.PickedFile = null;
        Autodesk.Revit.ApplicationServices.Application.IsLoggedIn = false;
        Environment.SetEnvironmentVariable(CoordinationModelUIApplication.DisableCloudSetting, null);
        // OnStartup must succeed before the server can be found, and Single requires exactly one
        // registered server with the coordination-model id.
        Assert.Equal(Result.Succeeded, new CoordinationModelUIApplication().OnStartup(new UIControlledApplication()));
        m_server = ExternalDataManagerUtils.GetServers().Single(s => s.GetServerId() == Provider.CoordinationModelServerID);
    }

    public void Dispose()
    {
        // The cloud switch is a process environment variable, so it is cleared here too, or the
        // next test would inherit it.
        Environment.SetEnvironmentVariable(CoordinationModelUIApplication.DisableCloudSetting, null);
    }

    private static Document NewDocument(string pathName)
    {
        // ProjectPosition shifts shared coordinates by (100, 50, 0), which is where a
        // by-shared-coordinates placement lands. The view named {3D} is the only element before
        // any link is added.
        var document = new Document(pathName) { ProjectPosition = Transform.CreateTranslation(new XYZ(100, 50, 0)) };
        document.ActiveView = new View { Name = "{3D}" };
        document.AddElement(document.ActiveView);
        return document;
    }

    /// <summary>
    /// properties must alternate key and value, so ("id", "Site", "path", p) gives id = Site and
    /// path = p, and a repeated key keeps its later value. dataSource is the file the link reads
    /// and is kept apart from the path property.
    /// </summary>
    private static ElementId Link(Document document, string dataSource, bool loaded, params string[] properties)
    {
        var values = new Dictionary<string, string>();
        for (int i = 0; i < properties.Length; i += 2)
        {
            values[properties[i]] = properties[i + 1];
        }
        return document.AddElement(new ExternalDataType(BIM360ExternalDataTypeServer.Id, dataSource, values) { IsLoaded = loaded });
    }

    /// <summary>
    /// The size text "12.5 MB" is read back as 13107200 bytes, that is 12.5 × 1024 × 1024.
    /// </summary>
    private ElementId Site(bool loaded = true) =>
        Link(m_document, SiteFile, loaded, "id", "Site", "path", SiteFile, "pathType", "Absolute", "size", "12.5 MB", "modelVersion", "3");

    /// <summary>
    /// A cloud link starts unloaded. Its row name joins id, hub and model as id:hub/model, and its
    /// path gains the cloud prefix.
    /// </summary>
    private ElementId Cloud() =>
        Link(m_document, "Project A/Tower.nwc", false, "id", "Structure", "hubName", "Contoso", "modelName", "Tower",
            "path", "Project A/Tower.nwc", "pathType", "Cloud");

    /// <summary>
    /// The data source is MissingFile while the path property holds the relative form under Links.
    /// The link is flagged loaded, yet its row shows Missing.
    /// </summary>
    private ElementId Missing() =>
        Link(m_document, MissingFile, true, "id", "MEP", "path", Path.Combine("Links", "mep.nwc"), "pathType", "Relative");

    /// <summary>
    /// Every call adds one more instance of the link's type to the document.
    /// </summary>
    private void Place(ElementId link) =>
        ExternalDataTypeManager.AddLink(m_document, ExternalDataTypeManager.GetExternalDataType(m_document, link));

    private ExternalDataType Type(ElementId id) => (ExternalDataType)m_document.GetElement(id);

    private IList<ExternalDataManagerDataItem> Rows() => m_server.GetData(m_document);

    /// <summary>
    /// Rows are listed first, then the command goes out with the raw element ids. The add commands
    /// pass no rows and so get an empty list.
    /// </summary>
    private void Run(Guid command, params ElementId[] rows)
    {
        Rows();
        m_server.OnCommand(m_document, new ExternalDataManagerCommandId(command), rows.Select(r => r.Value).ToList());
    }

    private void Run(ExternalDataManagerCommandId command, params ElementId[] rows) => Run(command.Guid, rows);

    /// <summary>
    /// The toolbar is built first, then the server is asked which commands are disabled for the
    /// given selection. The result is returned as a set of guids so that order does not matter.
    /// </summary>
    private ISet<Guid> Disabled(params ElementId[] rows)
    {
        m_server.GetContentTools(m_document);
        return m_server.GetDisabledCommands(m_document, rows.Select(r => r.Value).ToList()).Select(c => c.Guid).ToHashSet();
    }

    [Fact]
    public void StartupRegistersTheFiveCommandsAndTheServer()
    {
        Dictionary<Guid, ExternalDataManagerCommand> commands = ExternalDataManagerUtils.GetAllCommands().ToDictionary(c => c.Id.Guid);

        // Place Instance is not executable itself; its two executable entries appear beneath it in
        // the toolbar.
        Assert.False(commands[Provider.PlaceInstanceMain].Executable);
        Assert.Equal("Place Instance", commands[Provider.PlaceInstanceMain].Name);
        Assert.True(commands[Provider.PlaceInstanceO2O].Executable);
        Assert.Equal("Origin to Origin", commands[Provider.PlaceInstanceO2O].Name);
        Assert.True(commands[Provider.PlaceInstanceSO].Executable);
        Assert.Equal("By Shared Coordinates", commands[Provider.PlaceInstanceSO].Name);
        Assert.Equal("Local Model", commands[Provider.AddLocal].Name);
        Assert.Equal("Autodesk Docs Model", commands[Provider.AddCloud].Name);
        Assert.Equal(Autodesk.Revit.DB.ExternalService.ExternalServices.BuiltInExternalServices.ExternalDataManagerService, m_server.GetServiceId());
        Assert.Equal("Coordination Models", m_server.GetTitle());
    }

    [Fact]
    public void ListLinksGivesOneRowPerLinkAndDropsASecondOfTheSameName()
    {
        ElementId site = Site();
        Place(site);
        // This second link reuses the id Site, so it gets no row and causes the duplicate warning.
        Link(m_document, SiteFile, false, "id", "Site", "pathType", "Absolute");
        ElementId cloud = Cloud();
        ElementId missing = Missing();

        IList<ExternalDataManagerDataItem> rows = Rows();

        Assert.Equal(new[] { site.Value, cloud.Value, missing.Value }, rows.Select(r => r.Id));
        Assert.Equal(new[] { "Site", "Structure:Contoso/Tower", "MEP" }, rows.Select(r => r.Name));
        // Count is the single placed instance, Version comes from modelVersion, and the Absolute
        // path type shows as AbsolutePathType.
        Assert.Equal((SiteFile, 13107200, 1, "3", LinkedFileStatus.Loaded, "AbsolutePathType"),
            (rows[0].Path, rows[0].Size, rows[0].Count, rows[0].Version, rows[0].Status, rows[0].PathType));
        Assert.Equal(("Autodesk Docs://Project A/Tower.nwc", LinkedFileStatus.NotLoaded, "Cloud"), (rows[1].Path, rows[1].Status, rows[1].PathType));
        Assert.Equal((LinkedFileStatus.Missing, "RelativePathType"), (rows[2].Status, rows[2].PathType));
        Assert.Equal(new[] { "warning: Duplicate coordination model names." }, StandInHost.Log);
    }

    [Fact]
    public void PathTypeColumnFollowsTheKindOfLinkAndTheSavedDocument()
    {
        // Neither link has a pathType. The one with hub and model still shows Cloud, while the
        // local one gets an empty column and the single warning.
        Link(m_document, "Tower.nwc", false, "id", "Old cloud", "hubName", "Contoso", "modelName", "Tower", "path", "Tower.nwc");
        Link(m_document, SiteFile, true, "id", "Old local", "path", SiteFile);
        // A document with an empty path has never been saved, and its Absolute link shows plain
        // Absolute rather than AbsolutePathType.
        Document unsaved = NewDocument("");
        Link(unsaved, SiteFile, true, "id", "Site", "path", SiteFile, "pathType", "Absolute");

        IList<ExternalDataManagerDataItem> rows = Rows();

        Assert.Equal(("Autodesk Docs://Tower.nwc", "Cloud"), (rows[0].Path, rows[0].PathType));
        Assert.Equal((SiteFile, ""), (rows[1].Path, rows[1].PathType));
        Assert.Equal(new[] { "warning: The model is missing the path type property." }, StandInHost.Log);
        Assert.Equal("Absolute", m_server.GetData(unsaved).Single().PathType);
    }

    [Fact]
    public void AddMenuAndToolbarOfferEveryCommandForOneLoadedPlacedRow()
    {
        ElementId site = Site();
        Place(site);

        IList<ExternalDataManagerTool> tools = m_server.GetContentTools(m_document);

        Assert.Equal(new[] { Provider.AddLocal, Provider.AddCloud }, m_server.GetCommandsForAdd().Select(c => c.Guid));
        // Reload From sits under Reload and the two placements sit under Place Instance. With one
        // loaded, placed row nothing is disabled.
        Assert.Equal(new[] { BuiltIn.Reload, BuiltIn.Unload, BuiltIn.Remove, new ExternalDataManagerCommandId(Provider.PlaceInstanceMain), BuiltIn.Show },
            tools.Select(t => t.CommandId));
        Assert.Equal(new[] { BuiltIn.ReloadFrom }, tools[0].GetChildCommandIds());
        Assert.Equal(new[] { Provider.PlaceInstanceO2O, Provider.PlaceInstanceSO }, tools[3].GetChildCommandIds().Select(c => c.Guid));
        Assert.Empty(Disabled(site));
    }

    [Fact]
    public void WithNoRowOnlyTheAddCommandsStayAndCloudOffDisablesTheCloudOne()
    {
        var rowCommands = new HashSet<Guid> { BuiltIn.Reload.Guid, BuiltIn.ReloadFrom.Guid, BuiltIn.Unload.Guid, BuiltIn.Remove.Guid,
            BuiltIn.Show.Guid, Provider.PlaceInstanceMain, Provider.PlaceInstanceO2O, Provider.PlaceInstanceSO };
        // With no row picked, every row command is off and only the two add commands stay. Setting
        // the switch to 1 turns off the cloud add as well.
        Assert.Equal(rowCommands, Disabled());

        Environment.SetEnvironmentVariable(CoordinationModelUIApplication.DisableCloudSetting, "1");

        rowCommands.Add(Provider.AddCloud);
        Assert.Equal(rowCommands, Disabled());
    }

    [Fact]
    public void OneRowThatIsNotLoadedOrHasNoInstanceCannotBePlacedOrShown()
    {
        ElementId notLoaded = Site(loaded: false);
        ElementId missing = Missing();
        ElementId unplaced = Site();
        var cannotPlace = new HashSet<Guid> { Provider.PlaceInstanceMain, Provider.PlaceInstanceO2O, Provider.PlaceInstanceSO,
            BuiltIn.Show.Guid, BuiltIn.Unload.Guid };

        // A link that is unloaded, or Missing even though flagged loaded, loses placing, Show and
        // Unload. A loaded link with no instance loses only Show.
        Assert.Equal(cannotPlace, Disabled(notLoaded));
        Assert.Equal(cannotPlace, Disabled(missing));
        Assert.Equal(new HashSet<Guid> { BuiltIn.Show.Guid }, Disabled(unplaced));
    }

    [Fact]
    public void SeveralRowsCanOnlyBeReloadedRemovedAndUnloadedWhenOneIsLoaded()
    {
        ElementId loaded = Site();
        ElementId cloud = Cloud();
        ElementId missing = Missing();
        var single = new HashSet<Guid> { BuiltIn.ReloadFrom.Guid, Provider.PlaceInstanceMain, Provider.PlaceInstanceO2O,
            Provider.PlaceInstanceSO, BuiltIn.Show.Guid };

        // Any multi-row pick loses Reload From, the placements and Show. Unload also goes below,
        // where the cloud link is unloaded and the other is Missing, so no picked row is loaded.
        Assert.Equal(single, Disabled(loaded, cloud));

        single.Add(BuiltIn.Unload.Guid);
        Assert.Equal(single, Disabled(cloud, missing));
    }

    [Fact]
    public void PlaceByOriginAndBySharedPositionAddInstancesWhereTheyBelong()
    {
        ElementId site = Site();

        // Origin to Origin places the instance at (0,0,0), and By Shared Coordinates uses the
        // document's ProjectPosition of (100,50,0). The instances appear in command order.
        Run(Provider.PlaceInstanceO2O, site);
        Run(Provider.PlaceInstanceSO, site);

        ExternalDataInstance[] instances = m_document.Elements.OfType<ExternalDataInstance>().ToArray();
        Assert.All(instances, i => Assert.Equal(site, i.TypeId));
        Assert.Equal(new[] { "(0, 0, 0)", "(100, 50, 0)" }, instances.Select(i => i.Transform.Origin.ToString()));
    }

    [Fact]
    public void ReloadLoadsTheLinkRedrawsItsInstancesAndAsksForSignInOnlyForCloudLinks()
    {
        ElementId site = Site(loaded: false);
        Place(site);
        ElementId cloud = Cloud();

        // Both links end up loaded. The placed site link logs one redraw of {3D}, and the cloud
        // link, while signed out, logs the sign-in dialog.
        Run(BuiltIn.Reload, site, cloud);

        Assert.True(Type(site).IsLoaded);
        Assert.True(Type(cloud).IsLoaded);
        Assert.Equal(new[] { "redraw: {3D}", "dialog: Autodesk Docs: Sign in to your Autodesk account to reload this coordination model." },
            StandInHost.Log);

        StandInHost.Log.Clear();
        Autodesk.Revit.ApplicationServices.Application.IsLoggedIn = true;
        // Once signed in, reloading the unplaced cloud link logs nothing.
        Run(BuiltIn.Reload, cloud);
        Assert.Empty(StandInHost.Log);
    }

    [Fact]
    public void ReloadFromReadsThePickedFileAndACancelledPickChangesNothing()
    {
        ElementId missing = Missing();

        // PickedFile is still null, which is treated as a cancelled pick, so the data source stays
        // MissingFile.
        Run(BuiltIn.ReloadFrom, missing);
        Assert.Equal(MissingFile, Type(missing).DataSource);

        StandInHost.PickedFile = SiteFile;
        Run(BuiltIn.ReloadFrom, missing);
        Assert.Equal(SiteFile, Type(missing).DataSource);
        // After a reload from the existing absolute file, the former Missing relative row turns
        // Loaded and absolute.
        ExternalDataManagerDataItem row = Rows().Single();
        Assert.Equal((SiteFile, "AbsolutePathType", LinkedFileStatus.Loaded), (row.Path, row.PathType, row.Status));
    }

    [Fact]
    public void UnloadAndRemoveActOnEveryPickedRow()
    {
        ElementId site = Site();
        Place(site);
        ElementId other = Missing();

        Run(BuiltIn.Unload, site, other);
        Assert.False(Type(site).IsLoaded || Type(other).IsLoaded);

        Run(BuiltIn.Remove, site, other);
        // Remove takes away the link types and their instances, leaving only the view.
        Assert.Equal(new[] { m_document.ActiveView }, m_document.Elements);
    }

    [Fact]
    public void AddOpensTheHostsLocalOrCloudDialogForCoordinationModels()
    {
        StandInHost.PickedFile = SiteFile;
        Run(Provider.AddLocal);
        StandInHost.PickedFile = "Project A/Tower.nwc";
        Run(Provider.AddCloud);

        // The third word of each log line names the dialog that was opened, local and then cloud.
        Assert.Equal(new[] { "local", "cloud" }, StandInHost.Log.Select(line => line.Split(' ')[2]));
        IList<ExternalDataManagerDataItem> rows = Rows();
        // Added links are named after their file, and the path type follows the source: absolute
        // for the local file and cloud for the hub path.
        Assert.Equal(("site.nwc", SiteFile, "AbsolutePathType"), (rows[0].Name, rows[0].Path, rows[0].PathType));
        Assert.Equal("0 MB", Type(new ElementId(rows[0].Id)).GetProperty("size"));
        Assert.Equal(("Tower.nwc", "Autodesk Docs://Project A/Tower.nwc", "Cloud"), (rows[1].Name, rows[1].Path, rows[1].PathType));
    }

    [Fact]
    public void ShowZoomsTheViewToTheInstancesOfTheLink()
    {
        ElementId site = Site();
        Place(site);
        Place(site);
        Place(Missing());

        Run(BuiltIn.Show, site);

        // 3 and 4 are the site's two instances, created just after the view and the link. The
        // Missing link's instance is not shown.
        Assert.Equal(new long[] { 3, 4 }, m_document.ActiveView.ShownElementIds.Select(id => id.Value));
    }

    [Fact]
    public void PathTypeChangeStoresTheRelativeOrAbsolutePath()
    {
        ElementId site = Site();
        long row = site.Value;
        // Rows is listed before the change, as in Run.
        Rows();

        m_server.OnPathTypeChanged(m_document, row, Provider.PATHTYPE_RELATIVE);
        // The relative path is worked out from the folder of Project.rvt, giving Links joined with
        // site.nwc. Switching back restores the full SiteFile path.
        Assert.Equal((Path.Combine("Links", "site.nwc"), "Relative"), (Type(site).GetProperty("path"), Type(site).GetProperty("pathType")));

        m_server.OnPathTypeChanged(m_document, row, Provider.PATHTYPE_ABSOLUTE);
        Assert.Equal((SiteFile, "Absolute"), (Type(site).GetProperty("path"), Type(site).GetProperty("pathType")));
    }

    [Fact]
    public void PathTypeChangeKeepsThePathWhenTheDocumentWasNeverSaved()
    {
        Document unsaved = NewDocument("");
        ElementId relative = Link(unsaved, SiteFile, true, "id", "Site", "path", "site.nwc", "pathType", "Relative");
        ElementId absolute = Link(unsaved, SiteFile, true, "id", "Other", "path", SiteFile, "pathType", "Absolute");

        // An unsaved document has no folder to measure against, so neither change alters the path,
        // and the relative link keeps pathType Relative as well.
        m_server.OnPathTypeChanged(unsaved, relative.Value, Provider.PATHTYPE_ABSOLUTE);
        m_server.OnPathTypeChanged(unsaved, absolute.Value, Provider.PATHTYPE_RELATIVE);

        Assert.Equal("site.nwc", ((ExternalDataType)unsaved.GetElement(relative)).GetProperty("path"));
        Assert.Equal("Relative", ((ExternalDataType)unsaved.GetElement(relative)).GetProperty("pathType"));
        Assert.Equal(SiteFile, ((ExternalDataType)unsaved.GetElement(absolute)).GetProperty("path"));
    }
}
