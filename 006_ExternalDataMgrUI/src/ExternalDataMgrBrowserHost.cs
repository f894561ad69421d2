using Autodesk.ADPDesktopSDK.Facets;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows.WebOnDesktop.Controls;
using ExternalDataMgrUI.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using UserInterfaceUtility.Framework.APIHandlers;

namespace ExternalDataMgrUI
{
    /// <summary>
    /// ExternalDataMgrBrowserHost is the host inside Data Referencing dialog (based on Autodesk.UI.Windows).
    /// It communicates with Data Referencing javascript (based on web view 2).
    /// Data Referencing javascript in the web page would call the host's function which has the annotation of JavascriptInterfaceMethod by using window.chrome.webview.
    /// Host should call javascript by using PostWebMessage.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ExternalDataMgrBrowserHost : BrowserHost
    {
        //LinkServer guids
        private static readonly Guid ImageLinkServerId = new("d8f6dcb2-f031-4531-b9b4-557c7fb8f1a4");
        private static readonly Guid PDFLinkServerId = new("a17c032d-eac9-4baa-843a-f7d88a4d9292");
        private static readonly Guid LinkTopoServerId = new("238762ea-f491-4d6d-8f73-c1e08bdea27c");

        // CoordinationModelServer Id
        private static readonly Guid CoordinationModelServerID = new("aa717425-bb1f-429a-b5d4-9414da81cb8c");

        // Schema Ids
        private static readonly string DataReferencingSchemaID = "0997dcd9-30a5-472a-9f09-14a3a99caa9a";
        private static readonly string DataReferencingDetailsSchemaID = "1f84d7e8-60fb-4589-b8d1-9afa6d692474";
        private ManageLinkDlg m_hostDlg;
        private WebBrowserControl m_browserControl;

        // It's a proxy to execute command if command has modal request, it need a modal dialog then.
        internal CommandHandlerWorker m_cmdWorker;

        private TableSchema m_tableSchema;
        private DetailSchema<RowDefinition> m_detailsSchema;

        // Let the host could be found from JS code by using className as "Rvt.DataReference", otherwise, sending journal comments doesn't work in RvtAdp.
        private const string dataRefrenceComponentName = "Rvt.DataReference";
        private const string dataRefrenceComponentType = "waypoint";

        /// <summary>
        /// Singleton
        /// </summary>
        public static ExternalDataMgrBrowserHost Instance { get; private set; }

        /// <summary>
        /// Construct the table schema
        /// </summary>
        void setTableSchema()
        {
            IList<ColumnDefinition> columnsDef = new List<ColumnDefinition>();

            // This definition is added for Grid Tree extended feature
            ColumnDefinition colTreeGroup = new ColumnDefinition(
                "__tree_data_group__",
                Resource.String_Column_Name)
            {
                width = 256,
                maxWidth = 600,
                minWidth = 136,
                sortable = true,
                dataType = BrowserDataType.String
            };
            columnsDef.Add(colTreeGroup);

            ColumnDefinition colStatus = new ColumnDefinition(
                "status",
                Resource.String_Column_Status)
            {
                width = 64,
                maxWidth = 64,
                minWidth = 64,
                sortable = true,
                textAlign = "center",
                dataType = BrowserDataType.Icon,
                enableTooltip = true,
            };
            columnsDef.Add(colStatus);

            ColumnDefinition colReferenceType = new ColumnDefinition(
                "referenceType",
                Resource.String_Column_Reference_Type)
            {
                width = 152,
                maxWidth = 160,
                minWidth = 136,
                sortable = true,
                dataType = BrowserDataType.Choice,
                choiceList = new List<IList<KeyValuePair<string, string>>> {
                    new List<KeyValuePair<string, string>> {
                        new KeyValuePair<string, string>("OverlayReferenceType", Resource.String_Reference_Type_Overlay),
                        new KeyValuePair<string, string>("AttachmentReferenceType", Resource.String_Reference_Type_Attachment)
                    }
                }
            };
            columnsDef.Add(colReferenceType);

            ColumnDefinition colPath = new ColumnDefinition(
                "path",
                Resource.String_Column_Saved_Path)
            {
                width = 184,
                maxWidth = 600,
                minWidth = 136,
                dataType = BrowserDataType.String,
                enableTooltip = true,
            };
            columnsDef.Add(colPath);

            ColumnDefinition colPathType = new ColumnDefinition(
                "pathType",
                Resource.String_Column_Path_Type)
            {
                width = 152,
                maxWidth = 160,
                minWidth = 136,
                dataType = BrowserDataType.Choice,
                choiceList = new List<IList<KeyValuePair<string, string>>>
                {
                    new List<KeyValuePair<string, string>> {
                        new KeyValuePair<string, string>("AbsolutePathType", Resource.String_Path_Type_Absolute),
                        new KeyValuePair<string, string>("RelativePathType", Resource.String_Path_Type_Relative)
                    }
                }
            };
            columnsDef.Add(colPathType);

            ColumnDefinition colSize = new ColumnDefinition(
                "size",
                Resource.String_Column_File_Size)
            {
                width = 88,
                maxWidth = 160,
                minWidth = 64,
                textAlign = "right",
                dataType = BrowserDataType.Number,
            };
            columnsDef.Add(colSize);

            // The positions not saved column only applies to Revit files
            if (!getIsLT())
            {
                ColumnDefinition colPositionsNotSaved = new ColumnDefinition(
                    "positionsNotSaved",
                    Resource.String_Column_Positions_Not_Saved)
                {
                    width = 152,
                    maxWidth = 160,
                    minWidth = 88,
                    textAlign = "center",
                    dataType = BrowserDataType.Boolean,
                };
                columnsDef.Add(colPositionsNotSaved);
            }

            ColumnDefinition colCount = new ColumnDefinition(
                "count",
                Resource.String_Column_Count)
            {
                width = 88,
                maxWidth = 160,
                minWidth = 64,
                textAlign = "right",
                dataType = BrowserDataType.Number,
                invalidValue = "-1",
            };
            columnsDef.Add(colCount);

            ColumnDefinition colResolution = new ColumnDefinition(
                "resolution",
                Resource.String_Column_Resolution)
            {
                width = 88,
                maxWidth = 160,
                minWidth = 64,
                textAlign = "right",
                dataType = BrowserDataType.String,
            };
            columnsDef.Add(colResolution);

            ColumnDefinition colVersion = new ColumnDefinition(
                "version",
                Resource.String_Column_Version)
            {
                width = 88,
                maxWidth = 160,
                minWidth = 64,
                textAlign = "right",
                dataType = BrowserDataType.String,
            };
            columnsDef.Add(colVersion);

            ColumnDefinition colLocalAlias = new ColumnDefinition(
                "localAlias",
                Resource.String_Column_Local_Alias)
            {
                width = 152,
                maxWidth = 200,
                minWidth = 136,
                textAlign = "right",
                dataType = BrowserDataType.String,
            };
            columnsDef.Add(colLocalAlias);

            // Schema ids must stay the same as the ones the page expects; the setters assume
            // m_tableSchema and m_detailsSchema already exist, since neither is created here.
            m_tableSchema.schemaId = DataReferencingSchemaID;
            m_tableSchema.columnsDefinition = columnsDef;
        }

        /// <summary>
        /// Construct the Details Schema
        /// </summary>
        void setDetailsSchema()
        {
            IList<RowDefinition> itemsDef = new List<RowDefinition>();

            RowDefinition rowStatus = new RowDefinition(
                "status",
                Resource.String_Column_Status)
            {
                dataType = BrowserDataType.String
            };
            itemsDef.Add(rowStatus);

            RowDefinition rowSize = new RowDefinition(
                "size",
                Resource.String_Column_File_Size)
            {
                dataType = BrowserDataType.Number,
            };
            itemsDef.Add(rowSize);

            RowDefinition rowReferenceType = new RowDefinition(
                "referenceType",
                Resource.String_Column_Reference_Type)
            {
                dataType = BrowserDataType.Choice,
                choiceList = new List<IList<KeyValuePair<string, string>>>
                {
                    new List<KeyValuePair<string, string>> {
                        new KeyValuePair<string, string>("OverlayReferenceType", Resource.String_Reference_Type_Overlay),
                        new KeyValuePair<string, string>("AttachmentReferenceType", Resource.String_Reference_Type_Attachment)
                    }
                }
            };
            itemsDef.Add(rowReferenceType);

            RowDefinition rowResolution = new RowDefinition(
                "resolution",
                Resource.String_Column_Resolution)
            {
                dataType = BrowserDataType.String,
            };
            itemsDef.Add(rowResolution);

            // The positions not saved column only applies to Revit files
            if (!getIsLT())
            {
                RowDefinition rowPositionsNotSaved = new RowDefinition(
                    "positionsNotSaved",
                    Resource.String_Column_Positions_Not_Saved)
                {
                    dataType = BrowserDataType.Boolean,
                };
                itemsDef.Add(rowPositionsNotSaved);
            }

            RowDefinition rowVersion = new RowDefinition(
                "version",
                Resource.String_Column_Version)
            {
                dataType = BrowserDataType.String,
            };
            itemsDef.Add(rowVersion);

            RowDefinition rowLocalAlias = new RowDefinition(
                "localAlias",
                Resource.String_Column_Local_Alias)
            {
                dataType = BrowserDataType.String,
            };
            itemsDef.Add(rowLocalAlias);

            RowDefinition rowCount = new RowDefinition(
                "count",
                Resource.String_Column_Count)
            {
                dataType = BrowserDataType.Number,
                invalidValue = "-1",
            };
            itemsDef.Add(rowCount);

            RowDefinition rowPathType = new RowDefinition(
                "pathType",
                Resource.String_Column_Path_Type)
            {
                dataType = BrowserDataType.Choice,
                choiceList = new List<IList<KeyValuePair<string, string>>> {
                    new List<KeyValuePair<string, string>> {
                        new KeyValuePair<string, string>("AbsolutePathType", Resource.String_Path_Type_Absolute),
                        new KeyValuePair<string, string>("RelativePathType", Resource.String_Path_Type_Relative)
                    }
                }
            };
            itemsDef.Add(rowPathType);

            RowDefinition rowPath = new RowDefinition(
                "path",
                Resource.String_Column_Saved_Path)
            {
                dataType = BrowserDataType.String,
                enableTooltip = true,
            };
            itemsDef.Add(rowPath);

            m_detailsSchema.detailsSchemaId = DataReferencingDetailsSchemaID;
            m_detailsSchema.controlType = DetailContolType.List;
            m_detailsSchema.itemsDefinition = itemsDef;
        }

        /// <summary>
        /// Construct the CustomizeStyle
        /// </summary>
        void setCustomizeStyle()
        {
            m_customizeStyle.enableSnowmanButton = true;
            m_customizeStyle.enableColumnSetting = true;
            m_customizeStyle.enableSidePanel = true;
            m_customizeStyle.enableTypeFilter = true;
        }

        // All servers
        private readonly Dictionary<Guid, IExternalDataManagerServer> m_extServers = new();
        private readonly Dictionary<Guid, InternalCommand> m_allCommands = new();

        //Command to Server Id, used for ADD command execution
        private readonly Dictionary<Guid, Guid> m_addCommandServerIdMap = new();

        private IList<ServerDataInfo> m_serverDataList = new List<ServerDataInfo>();

        // Cache the data for command execution
        private IList<IList<ExternalDataManagerDataItem>> m_dataList = new List<IList<ExternalDataManagerDataItem>>();

        // Custom styles of the client in data referencing dialog
        // Calling getCustomizeStyle for every refresh, so cache it here
        CustomizeStyle m_customizeStyle = new();

        public Guid Id { get; } = Guid.NewGuid();
        public bool IsDirty { get; set; } = true;

        /// <summary>
        /// Constructor for ExternalDataMgrBrowserHost
        /// </summary>
        /// <param name="dlg"></param>
        /// <param name="browserControl"></param>
        public ExternalDataMgrBrowserHost(
            ManageLinkDlg dlg,
            WebBrowserControl browserControl)
        {
            IList<IExternalDataManagerServer> servers = ExternalDataManagerUtils.GetServers();
            foreach (IExternalDataManagerServer server in servers)
            {
                m_extServers[server.GetServerId()] = server;

                IList<ExternalDataManagerCommandId> addCommandIds = server.GetCommandsForAdd();
                foreach (ExternalDataManagerCommandId addCmdId in addCommandIds)
                {
                    m_addCommandServerIdMap[addCmdId.Guid] = server.GetServerId();
                }
            }

            IList<ExternalDataManagerCommand> cmds = ExternalDataManagerUtils.GetAllCommands();
            foreach (ExternalDataManagerCommand cmd in cmds)
            {
                m_allCommands[cmd.Id.Guid] = new InternalCommand(cmd.Id.Guid, cmd.Name, cmd.SupportMultiItems, cmd.Executable);
            }

            // Schemas and style are built once here. getSchema and getCustomizeStyle only
            // serialize these cached objects, so the language and product are fixed for this
            // instance's lifetime.
            setTableSchema();
            setDetailsSchema();
            setCustomizeStyle();

            // The static Instance is only reassigned when a new host is constructed; reopening the
            // dialog goes through SetNewDialog instead.
            SetNewDialog(dlg, browserControl);

            // Used for Host to handle event from servers
            Instance = this;
        }

        /// <summary>
        /// When open the ExternalDataMgrDlg by other context (manageLinks, placeLink),
        /// ExternalDataMgrBrowserHost needs to update the dialog and web browser as it is still the singleton.
        /// </summary>
        public void SetNewDialog(ManageLinkDlg dlg, WebBrowserControl browserControl)
        {
            // Replaces the dialog and browser that the singleton targets, so later callbacks go to
            // the newly opened dialog.
            m_hostDlg = dlg;
            m_browserControl = browserControl;
        }

        /// <summary>
        /// Get the schema of the gridtree, js code will call it for initialization of gridtree.
        /// </summary>
        /// <returns>Returns the schema.</returns>
        public override string getSchema()
        {
            return JsonConvert.SerializeObject(m_tableSchema);
        }

        /// <summary>
        /// Get the data of the gridtree, the js code will call it for refresh the data after command executed/ dialog initialized.
        /// </summary>
        /// <returns>Returns the table schema.</returns>
        public override string getData()
        {
            // The lock matches the one used when UpdateData swaps the list, so readers see either
            // the old list or the new one, never a mix.
            lock (m_serverDataList)
            {
                return List2Json(m_serverDataList);
            }
        }

        /// <summary>
        /// Export the details schema for JS.
        /// </summary>
        /// <param name="rowsJson">The json string of the rows of selected row ids.</param>
        /// <returns>Returns the details schema as json string, when selection changed.</returns>
        public override string getDetailsSchema(string rowsJson)
        {
            // IDetailGridCustomizer only supports one UI
            return JsonConvert.SerializeObject(m_detailsSchema);
        }

        /// <summary>
        /// Export the data for JS according to the server ids.
        /// </summary>
        /// <param name="serverListJson">The json string of the serverList.</param>
        /// <returns>Returns the data json string, when selection changed.</returns>
        public string getData(string serverListJson)
        {
            IList<Guid> servers = JsonConvert.DeserializeObject<IList<Guid>>(serverListJson);
            // A null JSON array would make servers null and throw here; duplicate server ids
            // collapse in the set.
            return GetData(servers.ToHashSet());
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="cmdId">The command id.</param>
        /// <param name="rowsJson">The json string of the rows of selected row ids.</param>
        public override void onCommand(string cmdId, string rowsJson)
        {
            // If the browser is about to close, the m_hostDlg would become null due to async calls, ignore it.
            if (m_hostDlg == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(cmdId) || string.IsNullOrEmpty(rowsJson))
            {
                return;
            }

            // For multi command, all rows should belong to the same server.
            // GetServerAndRows auto groups the 'rowsJson' according to the server id
            // Currently data browser supports multi selection on one tree node and containing tree childs
            IList<string> rows = JsonConvert.DeserializeObject<IList<string>>(rowsJson);
            // Currently rows contains only one item.
            Dictionary<Guid, IList<long>> serverMap = getServerAndRows(rows);
            // Rows from more than one server are ignored entirely; a command can only target one
            // server. An empty map (no selection) still falls through, leaving serverGuid as
            // Guid.Empty and selRows empty.
            if (serverMap.Count > 1)
            {
                // Must belong to 1 server
                return;
            }

            // The current operation is NOT for nodes who must contain grandchild node
            // Either one node of child items or empty selection of multi child items
            Guid serverGuid = Guid.Empty;
            IList<long> selRows = new List<long>();
            if (serverMap.Count == 1)
            {
                // Server id of the selected item
                serverGuid = serverMap.Keys.First();
                selRows = serverMap[serverGuid];
            }

            // cmdId must be a GUID string; Guid.Parse throws on anything else, and nothing here
            // catches it, so a malformed id from the page fails the call instead of being ignored.
            Guid cmdGuid = Guid.Parse(cmdId);
            // Add commands always run against the server that registered them, overriding whatever
            // server the selected rows belong to. This lets an add command run with an empty
            // selection, where serverGuid would otherwise stay Guid.Empty.
            if (m_addCommandServerIdMap.TryGetValue(cmdGuid, out Guid addCmdServer))
            {
                serverGuid = addCmdServer;
            }

            CommandHandlerWorker worker = CommandHandlerWorker.Create(App.GetActiveDocument(), serverGuid, cmdGuid, selRows);
            if (worker == null)
            {
                return;
            }

            // Only placing an instance from the image or PDF server counts here; any other command
            // on those servers, or placing on another server, takes the normal path below.
            bool openDlgNeeded = serverGuid == ImageLinkServerId || serverGuid == PDFLinkServerId;
            openDlgNeeded &= ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.PlaceInstance.Guid == cmdGuid;
            // MRU entries used by ModalContext should close the dialog before executing the commands.
            if (m_hostDlg.IsModal)
            {
                // The worker is kept in m_cmdWorker and the dialog is closed without running it;
                // the command is expected to run after the modal dialog has gone. Returning here
                // keeps it from also running inline.
                if (openDlgNeeded)
                {
                    m_cmdWorker = worker;
                    m_hostDlg.Dispatcher.Invoke(() => { m_hostDlg.Close(); });
                    return;
                }
                // If Commands include topolink, the worker need to wait for user input until the dialog is closed.
                // So can't wait in this thread. Other wise, the dialog content is not refreshed.
                else if (serverGuid == LinkTopoServerId || serverGuid == CoordinationModelServerID)
                {
                    // BeginInvoke queues the command and returns at once, so this JS call is not
                    // blocked while the command waits for user input after the dialog closes.
                    // Using Invoke here would hold this thread until the command finished.
                    m_hostDlg.Dispatcher.BeginInvoke(() => { worker.Execute(App.UIApp); });
                }
                else
                {
                    // If the command needs update data referencing dialog, execute on the same thread.
                    m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });
                }
            }
            else
            {
                // If the command needs to close the dialog.
                if (openDlgNeeded)
                {
                    // Runs synchronously on the dialog's thread so the command has finished before
                    // onCommand returns.
                    m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });
                }
                else
                {
                    // In a modeless dialog other commands go through the external event manager,
                    // so they run when the application next processes that external event rather
                    // than immediately.
                    ExternalEventsManager.Instance.Execute(worker);
                }
            }
        }

        /// <summary>
        /// Handle the change of a cell value.
        /// </summary>
        /// <param name="rowId">The row id.</param>
        /// <param name="columnId">The column id.</param>
        /// <param name="newValue">The new value.</param>
        public override void onValueChange(string rowId, string columnId, string newValue)
        {
            if (string.IsNullOrEmpty(rowId) || string.IsNullOrEmpty(columnId))
            {
                return;
            }

            // The row id is the combination of server guid & child row id, same as getServerAndRows
            string[] rowIds = rowId.Split('|');
            // Row ids are "serverGuid|rowId", the same format getServerAndRows splits. For example
            // "aa71...cb8c|12345" gives server "aa71...cb8c" and row "12345". Any id with no
            // separator, or more than one, is dropped.
            if (rowIds.Length != 2)
            {
                return;
            }

            string serverGuid = rowIds[0];
            string rowIdInServer = rowIds[1];
            // Only pathType and referenceType edits are handled; changes to any other column are
            // ignored.
            if (columnId == "pathType")
            {
                onPathTypeChanged(serverGuid, rowIdInServer, newValue);
            }

            if (columnId == "referenceType")
            {
                onReferenceTypeChanged(rowIdInServer, newValue);
            }
        }

        public void onCancel()
        {
            if (m_hostDlg == null)
            {
                return;
            }

            m_hostDlg.Dispatcher.BeginInvoke(() => { m_hostDlg.Close(); });
        }

        public string getThumbnail(string rowIdIn)
        {
            if (m_hostDlg == null)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(rowIdIn))
            {
                return string.Empty;
            }

            // The row id is the combination of server guid & child row id, same as getServerAndRows
            ThumbnailUpdateWorker worker = new(rowIdIn.Split('|').Last());

            // Invoke blocks until the worker has run on the dialog's thread, so the thumbnail is
            // ready to read on the next line.
            m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });

            string image = worker.GetImageThumbnail();
            // An empty result means no image, and the method returns an empty string rather than a
            // JSON value.
            if (image != string.Empty)
            {
                // The result is JSON-encoded as a quoted data URI string, for example
                // "\"data:image/png;base64,iVBOR...\"".
                return JsonConvert.SerializeObject("data:image/png;base64," + image);
            }

            return string.Empty;
        }

        /// <summary>
        /// Get the commands for buttons.
        /// </summary>
        /// <returns>Returns the button commands, when selection changed.</returns>
        public override string getContentToolsConfig(string rowsJson)
        {
            if (m_hostDlg == null || string.IsNullOrEmpty(rowsJson))
            {
                return "[]";
            }

            Document doc = App.UIApp.ActiveUIDocument.Document;

            // In a family document, servers not enabled there are left out, so their commands
            // never reach the toolbar. UpdateData applies the same filter to the data.
            Dictionary<Guid, IExternalDataManagerServer> servers = doc.IsFamilyDocument ?
                m_extServers.Where(s => s.Value.IsEnabledInFamilyDocuments()).ToDictionary() : m_extServers;

            ContentToolsUpdateWorker worker = new(doc, rowsJson, servers, m_allCommands);

            // Invoke is used, not BeginInvoke, because the tools are read back immediately after
            // and must already be computed.
            m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });
            // The Tools of the scheme depends on the data in Revit, need to go through main thread first.
            IList<InternalContentTool> newTools = worker.GetContentTools();
            return List2Json(newTools);
        }

        /// <summary>
        /// Get the context menu configuration.
        /// </summary>
        /// <param name="rowId">The id of the selected row.</param>
        /// <returns>Returns the context menu configuration, when selection changed.</returns>
        public override string getContextMenuConfig(string rowId)
        {
            if (m_hostDlg == null || string.IsNullOrEmpty(rowId))
            {
                return "[]";
            }

            Document doc = App.UIApp.ActiveUIDocument.Document;

            // Unlike the toolbar, the context menu is built from all servers, with no
            // family-document filter.
            ContextMenuUpdateWorker worker = new(doc, rowId, m_extServers);

            m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });
            // The Tools of the scheme depends on the data in Revit, need to go through main thread first.
            IList<InternalContentTool> newTools = worker.GetContentTools();
            return List2Json(newTools);
        }

        /// <summary>
        /// Get the custom styling the client calluback this function to determine to show or hide elements in the dialog.
        /// </summary>
        /// <returns>Returns the custom styling.</returns>
        public override string getCustomizeStyle()
        {
            return JsonConvert.SerializeObject(m_customizeStyle);
        }

        /// <summary>
        /// Open the help page.
        /// </summary>
        public void onHelp(string contextID)
        {
            ContextualHelp ch = new(ContextualHelpType.Url, contextID);
            ch.Launch();
        }

        /// <summary>
        /// Wrap JS journal comments.
        /// </summary>
        /// <param name="jsonString">Loggging message in string with json format.</param>
        public override void logJournalComment(string jsonString)
        {
            UIControlledApplication uiControlledApp = App.UIControlApp;
            if (uiControlledApp == null || jsonString == null)
            {
                return;
            }

            JObject attributes = null;
            try
            {
                attributes = JObject.Parse(jsonString);
            }
            catch (JsonReaderException ex)
            {
                // Bad JSON only writes a journal comment; attributes stays null and the method
                // returns without sending anything.
                uiControlledApp.ControlledApplication.WriteJournalComment(string.Format("Invalid json is sent to ADP: {0}", ex.Message), true);
            }
            catch (Exception ex)
            {
                uiControlledApp.ControlledApplication.WriteJournalComment(string.Format("Collect ADP analytical data failed: {0}", ex.Message), true);
            }

            if (attributes == null)
            {
                return;
            }

            Dictionary<string, string> dictionary = new();
            foreach (KeyValuePair<string, JToken> keyValuePair in attributes)
            {
                // Each value is flattened with JToken.ToString(), so nested objects or arrays
                // arrive as their JSON text.
                if (keyValuePair.Key != null && keyValuePair.Value != null)
                {
                    dictionary[keyValuePair.Key] = keyValuePair.Value.ToString();
                }
            }

            logJournalComment(dictionary);
        }

        /// <summary>
        /// Encapsulate facets operations, this is a warpper for c# calls
        /// </summary>
        /// <param name="attributes">The attributes to be added and logged.</param>
        private void logJournalComment(Dictionary<string, string> attributes)
        {
            UIControlledApplication uiControlledApp = App.UIControlApp;
            // Id is a fresh GUID for each host instance, so analytics are tagged with the id of
            // this host, not a fixed add-in id.
            AddInId addInId = new AddInId(Id);
            if (uiControlledApp == null || uiControlledApp.ControlledApplication == null ||
                addInId == null || attributes == null)
            {
                return;
            }

            try
            {
                Core core = new();
                core.Scope = Core.ScopeEnum.DesktopExternalData;
                core.Type = Core.TypeEnum.ExternalData;
                Component wayComponent = core.Facet<Component>();
                // The component name has to be "Rvt.DataReference" so JS can find the host;
                // otherwise journal comments are not delivered in RvtAdp.
                wayComponent.ComponentName = dataRefrenceComponentName;
                wayComponent.ComponentType = dataRefrenceComponentType;
                foreach (KeyValuePair<string, string> item in attributes)
                {
                    wayComponent.SetComponentAttribute(item.Key, item.Value);
                }
                uiControlledApp.ControlledApplication.SendAdpData(addInId, core);
            }
            catch (Exception ex)
            {
                // Any failure while building or sending analytics is logged to the journal and
                // swallowed, so analytics problems never reach the dialog.
                uiControlledApp.ControlledApplication.WriteJournalComment(string.Format("Collect Data Referencing ADP analytical data failed: {0}", ex.Message), true);
            }
        }

        /// <summary>
        /// Change path type for item, as requested by half round image control.
        /// </summary>
        /// <param name="rowId">The row id.</param>
        /// <param name="pathType">The new path type.</param>
        private void onPathTypeChanged(string serverGuid, string rowId, string pathType)
        {
            m_hostDlg.Dispatcher.Invoke(() =>
            {
                Document doc = App.UIApp.ActiveUIDocument.Document;
                // If rowId is not a valid long, TryParse leaves id as 0 and the call still goes
                // ahead with 0.
                long.TryParse(rowId, out long id);

                IList<IExternalDataManagerServer> servers = ExternalDataManagerUtils.GetServers();
                foreach (IExternalDataManagerServer server in servers)
                {
                    // The server id is compared as a string against Guid.ToString(), which is
                    // lowercase with hyphens, so a differently formatted GUID from JS matches no
                    // server and nothing changes.
                    if (serverGuid == server.GetServerId().ToString())
                    {
                        server.OnPathTypeChanged(doc, id, pathType);
                    }
                }
            });
        }

        /// <summary>
        /// Change Reference type for item, as requested by half round image control.
        /// </summary>
        /// <param name="rowId">The row id.</param>
        /// <param name="referenceType">The new reference type.</param>
        private void onReferenceTypeChanged(string rowId, string referenceType)
        {
            m_hostDlg.Dispatcher.Invoke(() =>
            {
                Document doc = App.UIApp.ActiveUIDocument.Document;
                // As with path type, an unparsable row id becomes 0 and is still passed on.
                long.TryParse(rowId, out long id);

                IList<IExternalDataManagerServer> servers = ExternalDataManagerUtils.GetServers();
                // Reference type changes go through the shared utility rather than a particular
                // server, so the server part of the row id is not used.
                ExternalDataManagerUtils.OnReferenceTypeChanged(doc, id, referenceType);
            });
        }

        /// <summary>
        /// Check if the host is in a lite session.
        /// Called by browser to hide/show css elements for lite/full mode.
        /// </summary>
        public override bool getIsLT()
        {
            return (App.UIApp != null) &&
                (App.UIApp.Application != null) &&
                (App.UIApp.Application.Product == ProductType.RevitLT);
        }

        /// <summary>
        /// Get the current language, called by the browser at start of session.
        /// </summary>
        /// <returns>Returns the current language.</returns>
        public override string getLanguage()
        {
            return App.Language;
        }

        /// <summary>
        /// Get revit theme, browser calls this function at session start to set the theme of the web.
        /// </summary>
        /// <returns>Returns the current active theme in Revit.</returns>
        public override int getCurrentTheme()
        {
            UITheme currentTheme = UITheme.Light;
            try
            {
                currentTheme = UIThemeManager.CurrentTheme;
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException ex)
            {
                // If the theme cannot be read, the Light default is returned and the failure is
                // only written to the journal.
                App.UIApp.Application.WriteJournalComment("Failed to getCurrentTheme: " + ex.Message, false);
            }

            // The page receives the enum's integer value, so reordering UITheme would change what
            // the page sees.
            return (int)currentTheme;
        }

        // Called in ExternalDataMgrBrowserHost to call back JS function.
        // Call back js, use PostWebMessage.
        // Javascript needs to call 'window.chrome.webview.addEventListener("message")'to handle the messages.
        public void HandleEvent(params object[] parameters)
        {
            if (m_browserControl != null)
            {
                try
                {
                    string data = JsonConvert.SerializeObject(parameters);
                    // Parameters are posted as one JSON array, for example
                    // HandleEvent("DataChanged") posts ["DataChanged"]. The page has to unpack the
                    // array.
                    m_browserControl.PostWebMessage(data);
                }
                catch (InvalidOperationException e)
                {
                    Autodesk.Revit.ApplicationServices.Application.PostInHouseDbgWarn("Error when executing js callback: " + e.Message, "Owner of external data manager", "2024/05/31");
                }
            }
        }

        /// <summary>
        /// Get server by given guid.
        /// </summary>
        /// <param name="serverId">The id of the server.</param>
        internal IExternalDataManagerServer GetServer(Guid serverId)
        {
            if (m_extServers.ContainsKey(serverId))
            {
                // Returns null for an unknown server id instead of throwing.
                return m_extServers[serverId];
            }

            return null;
        }

        /// <summary>
        /// Get command name.
        /// </summary>
        internal string GetCommandName(Guid cmdId)
        {
            if (m_allCommands.ContainsKey(cmdId))
            {
                return m_allCommands[cmdId].name;
            }

            // An unknown command id gives an empty name, not null.
            return string.Empty;
        }

        /// <summary>
        /// Call back js registered 'dataChanged' event.
        /// </summary>
        internal void RaiseUpdateDataEvent()
        {
            if (m_hostDlg == null)
            {
                return;
            }

            // update the data in host.
            Instance.IsDirty = true;

            UpdateDataWorker worker = new();
            // Handle modeless request on a modal dialog, only several modal UI available.
            if (m_hostDlg.IsModal)
            {
                m_hostDlg.Dispatcher.Invoke(() => { worker.Execute(App.UIApp); });
            }
            else
            {
                ExternalEventsManager.Instance.Execute(worker);
            }
        }

        private string GetData(HashSet<Guid> servers)
        {
            IList<ServerDataInfo> requestData = new List<ServerDataInfo>();
            lock (m_serverDataList)
            {
                foreach (ServerDataInfo serverData in m_serverDataList)
                {
                    if (servers.Contains(serverData.serverId))
                    {
                        requestData.Add(serverData);
                    }
                }
            }

            return JsonConvert.SerializeObject(requestData);
        }

        /// <summary>
        /// Retrieve the latest data & update cache.
        /// </summary>
        /// <param name="force">Force the update whether it is dirty or not.</param>
        internal void UpdateData(bool force = false)
        {
            // Nothing is fetched when the cache is clean, unless force is set.
            if (!IsDirty && !force)
            {
                return;
            }

            // New lists are filled first and swapped in under the locks, so getData never
            // serializes a half-built list.
            IList<ServerDataInfo> serverDataList = new List<ServerDataInfo>();
            IList<IList<ExternalDataManagerDataItem>> dataList = new List<IList<ExternalDataManagerDataItem>>();

            Document doc = App.UIApp.ActiveUIDocument.Document;
            foreach (KeyValuePair<Guid, IExternalDataManagerServer> item in m_extServers)
            {
                IExternalDataManagerServer server = item.Value;
                // Servers that are disabled for family documents are skipped when the document is
                // a family, so their data never appears in the table.
                if (!doc.IsFamilyDocument || server.IsEnabledInFamilyDocuments())
                {
                    IList<ExternalDataManagerDataItem> data = server.GetData(doc);
                    dataList.Add(data);

                    string dataJson = List2Json(data);
                    ServerDataInfo serverData = new(server.GetServerId(), server.GetTitle(), dataJson);
                    serverDataList.Add(serverData);
                }
            }

            lock (m_dataList)
            {
                m_dataList = dataList;
            }

            lock (m_serverDataList)
            {
                m_serverDataList = serverDataList;
            }

            // The dirty flag is cleared only after both caches are swapped.
            IsDirty = false;

            // DataChanged event is for mechanism, switch off the dialog to invoke get data from revit.
            // Initial data is retrieved by host.
            if (!force)
            {
                HandleEvent("DataChanged");
            }
        }

        /// <summary>
        /// Convert the Revit Tool Command to the one recognized by JS.
        /// </summary>
        internal InternalContentTool ConvertToInternalTool(ExternalDataManagerTool tool, IList<ExternalDataManagerCommandId> disabledCommandIds, bool isMultiSelected)
        {
            // Every tool starts as a "default" button with this icon. Commands not found in
            // m_allCommands keep empty text and command but still get their child menu.
            InternalContentTool internalTool = new("default", "", GetIconForTool(tool.CommandId.Guid), "");

            if (m_allCommands.TryGetValue(tool.CommandId.Guid, out InternalCommand cmd))
            {
                internalTool.text = cmd.name;
                internalTool.command = cmd.id.ToString();
                // A tool with children becomes a "dropdown" when its own command cannot run, and a
                // "split" button when it can.
                if (tool.GetChildCommandIds().Count > 0)
                {
                    if (!cmd.executable)
                    {
                        internalTool.type = "dropdown";
                    }
                    else
                    {
                        internalTool.type = "split";
                    }
                }
                if (disabledCommandIds.Contains(tool.CommandId))
                {
                    internalTool.disabled = true;
                }
                // Mulitple rows are selected and ADD command only support single row, disable the button
                else if (!cmd.supportMultiItems & isMultiSelected)
                {
                    internalTool.disabled = true;
                }
            }

            IList<ExternalDataManagerCommandId> childCommandIds = tool.GetChildCommandIds();

            IList<InternalMenuItem> childMenuItems = new List<InternalMenuItem>();
            foreach (ExternalDataManagerCommandId childCommandId in childCommandIds)
            {
                // Child ids with no matching command are left out of the menu without any notice.
                if (m_allCommands.TryGetValue(childCommandId.Guid, out InternalCommand intCmd))
                {
                    InternalMenuItem item = new(intCmd.name, intCmd.id.ToString());
                    if (disabledCommandIds.Contains(childCommandId))
                    {
                        item.disabled = true;
                    }
                    // Mulitple rows are selected and ADD command only support single row, disable the button
                    else if (!intCmd.supportMultiItems & isMultiSelected)
                    {
                        item.disabled = true;
                    }
                    childMenuItems.Add(item);
                }
            }

            internalTool.menu = childMenuItems;
            return internalTool;
        }

        string GetIconForTool(Guid cmdId)
        {
            if (AddCommandIds.BuiltInToolIcons.TryGetValue(cmdId, out string result))
            {
                return result;
            }
            // Commands without a built-in icon fall back to "DEFAULT_16".
            return "DEFAULT_16";
        }

    }
}
