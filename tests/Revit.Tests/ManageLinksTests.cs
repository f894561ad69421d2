/*
 * Checks the Manage Links add-in against StandInHost. App.OnStartup binds the ID_LINKED_DWG
 * command and subscribes document-change and theme handlers, which OnShutdown removes. The
 * old-dialog switch suppresses the binding and the handlers. BrowserHost, through an empty
 * subclass, splits page row ids by server and turns a server's rows into the JSON fields the page
 * reads. Each test gets a new host and document. The constructor clears the static log and switch,
 * and Dispose restores the switch and the light theme, because StandInHost and UIThemeManager keep
 * static state between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.CoordinationModelUI;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ExternalDataMgrUI;
using Newtonsoft.Json.Linq;
using Xunit;

// 006 as the host runs it: the add-in started on the host stand-in, the Manage Links button it binds and the events it
// hears. Its dialog, and the page's host object that only the dialog makes (its constructor takes the dialog), are WPF:
// followed through the code, not run here. What they rest on and runs here is tested through BrowserHost, their base.
public class ManageLinksTests : IDisposable
{
    /// <summary>
    /// Command id of the Manage Links button; CanClick asks StandInHost whether this command can
    /// run.
    /// </summary>
    private const string ManageLinks = "ID_LINKED_DWG";
    /// <summary>
    /// A second server id, so rows from two servers can be seen grouped apart in the parsing test.
    /// </summary>
    private static readonly Guid Other = new Guid("d8f6dcb2-f031-4531-b9b4-557c7fb8f1a4");

    private readonly UIControlledApplication m_host = new UIControlledApplication();
    private readonly Document m_document = new Document("Project.rvt");

    // The page's host object as BrowserHost gives it, without the dialog.
    private class PageHost : BrowserHost
    {
    }

    /// <summary>
    /// xUnit makes a new instance per test, but the static log and switch carry over, so they are
    /// reset here.
    /// </summary>
    public ManageLinksTests()
    {
        StandInHost.Log.Clear();
        StandInHost.OldManageLinksDialog = false;
    }

    /// <summary>
    /// Puts back the switch and the theme that tests change, so the next test starts with the new
    /// dialog and the light theme.
    /// </summary>
    public void Dispose()
    {
        StandInHost.OldManageLinksDialog = false;
        UIThemeManager.CurrentTheme = UITheme.Light;
    }

    /// <summary>
    /// A new session is built on every call, so a document opened for one check is not open for the
    /// next; with null no document is opened at all.
    /// </summary>
    private bool CanClick(Document active)
    {
        var session = new UIApplication(new Application());
        if (active != null)
        {
            StandInHost.OpenDocument(session, active);
        }
        return StandInHost.CanExecute(m_host, session, ManageLinks);
    }

    [Fact]
    public void Startup_binds_Manage_Links_for_editable_documents_and_listens_until_shutdown()
    {
        m_host.ControlledApplication.Language = LanguageType.German;
        var app = new App();

        Assert.Equal(Result.Succeeded, app.OnStartup(m_host));
        // A German host language is expected to come out as the culture name de-DE.
        Assert.Equal("de-DE", App.Language);
        Assert.True(CanClick(m_document));
        Assert.False(CanClick(null));
        // Both a read-only document and one whose link commands are disabled turn the button off.
        m_document.IsReadOnly = true;
        Assert.False(CanClick(m_document));
        m_document.IsReadOnly = false;
        m_document.LinkCommandsDisabled = true;
        Assert.False(CanClick(m_document));
        // No dialog is open: the handlers hear the change and the theme and pass them to no page.
        Assert.Equal(1, StandInHost.ChangeDocument(m_host, m_document));
        Assert.Equal(1, StandInHost.ChangeTheme(m_host, UITheme.Dark));

        // After shutdown the returned counts drop to 0, which shows the handlers were unsubscribed
        // and not just left idle.
        Assert.Equal(Result.Succeeded, app.OnShutdown(m_host));
        Assert.Equal(0, StandInHost.ChangeDocument(m_host, m_document));
        Assert.Equal(0, StandInHost.ChangeTheme(m_host, UITheme.Light));
    }

    [Fact]
    public void With_the_old_dialog_turned_on_nothing_is_bound_or_heard()
    {
        StandInHost.OldManageLinksDialog = true;
        var app = new App();

        Assert.Equal(Result.Succeeded, app.OnStartup(m_host));
        // Nothing is bound, so asking whether the command can execute throws instead of returning
        // false.
        Assert.Throws<InvalidOperationException>(() => CanClick(m_document));
        Assert.Equal(0, StandInHost.ChangeDocument(m_host, m_document));
        Assert.Equal(Result.Succeeded, app.OnShutdown(m_host));
    }

    [Fact]
    public void Page_row_ids_group_by_server_in_order_and_skip_ids_without_one_separator()
    {
        Guid coordination = CoordinationModelDataProvider.CoordinationModelServerID;
        var page = new PageHost();

        // Trace: "7" has no separator and "coordination|2|1" has two, so both are skipped. The
        // rest keep input order and duplicates, giving coordination with 7, 5, 7 and Other with 2,
        // and the keys come out in first-seen order.
        Dictionary<Guid, IList<long>> rows = page.getServerAndRows(new[]
        {
            coordination + "|7", "7", Other + "|2", coordination + "|5", coordination + "|2|1", coordination + "|7",
        });

        Assert.Equal(new[] { coordination, Other }, rows.Keys);
        Assert.Equal(new long[] { 7, 5, 7 }, rows[coordination]);
        Assert.Equal(new long[] { 2 }, rows[Other]);
        // Null gives an empty dictionary; a server part that is not a Guid, or a row part that is
        // not a number, throws FormatException.
        Assert.Empty(page.getServerAndRows(null));
        Assert.Throws<FormatException>(() => page.getServerAndRows(new[] { "Coordination Models|7" }));
        Assert.Throws<FormatException>(() => page.getServerAndRows(new[] { coordination + "|seven" }));
    }

    [Fact]
    public void Rows_of_004s_server_reach_the_page_under_the_names_it_reads_and_none_as_an_empty_list()
    {
        // Starting the coordination model application registers its server, which is then picked
        // out by its id.
        Assert.Equal(Result.Succeeded, new CoordinationModelUIApplication().OnStartup(m_host));
        IExternalDataManagerServer server = ExternalDataManagerUtils.GetServers().Single(s => s.GetServerId() == CoordinationModelDataProvider.CoordinationModelServerID);
        var page = new PageHost();
        // With no linked models, the list from GetData serializes to an empty JSON array.
        Assert.Equal("[]", page.List2Json(server.GetData(m_document)));

        // One linked model whose external data holds id, path, path type and model version.
        ElementId link = m_document.AddElement(new ExternalDataType(Autodesk.CoordinationModelDB.BIM360ExternalDataTypeServer.Id, "Tower.nwc",
            new Dictionary<string, string> { ["id"] = "Tower", ["path"] = "Tower.nwc", ["pathType"] = "Relative", ["modelVersion"] = "4" }));

        // The row's id is the element id, name comes from the id entry, version comes from
        // modelVersion, and status reads as Missing.
        JObject row = (JObject)JArray.Parse(page.List2Json(server.GetData(m_document))).Single();
        Assert.Equal(link.Value, (long)row["id"]);
        Assert.Equal("Tower", (string)row["name"]);
        Assert.Equal("Tower.nwc", (string)row["path"]);
        Assert.Equal(CoordinationModelDataProvider.PATHTYPE_RELATIVE, (string)row["pathType"]);
        Assert.Equal("4", (string)row["version"]);
        Assert.Equal((int)LinkedFileStatus.Missing, (int)row["status"]);
    }
}
