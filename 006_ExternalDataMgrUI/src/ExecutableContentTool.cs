/*
 * Builds the toolbar and right-click menu entries that the browser shows for the current row
 * selection, using workers that run inside Revit as external events. ContentToolsUpdateWorker
 * builds an Add dropdown from each registered server's add commands, then adds the selected
 * server's own tools. ContextMenuUpdateWorker builds the tool list for a single row. Each worker
 * fills its list during Execute, and callers read the list afterwards through GetContentTools.
 * AddCommandIds maps command GUIDs to icon names, and InternalCommand carries a command's name and
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using UserInterfaceUtility.Framework.APIHandlers;

namespace ExternalDataMgrUI
{
    internal static class AddCommandIds
    {
        /// <summary>
        /// Maps command GUIDs to icon names, and two different GUIDs share PLACE_16. Indexing with
        /// an unlisted GUID throws KeyNotFoundException; the Add dropdown below indexes this map
        /// directly with the Add GUID.
        /// </summary>
        public static Dictionary<Guid, string> BuiltInToolIcons = new Dictionary<Guid, string>
        {
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Add.Guid, "ADD_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload.Guid, "RELOAD_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Unload.Guid, "UNLOAD_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Remove.Guid, "REMOVE_16" },
            { new Guid("4FE882D9-62B5-463B-B810-708C8B0D9BD7"), "SAVE_POSITION_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.ManageWorksets.Guid, "MANAGE_WORKSET_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Import.Guid, "IMPORT_16" },
            { new Guid("CC128D04-9E81-4F96-B8C4-FC78D0282A37"), "LOCATED_IN_16" },
            { new Guid("79ED303B-9AD6-4731-9EE0-CFF09BB6E02A"), "SAVE_MARKUPS_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.PlaceInstance.Guid, "PLACE_16" },
            { ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Show.Guid, "SHOW_16" },
            { new Guid("43D36E69-E40A-4DE8-A9D3-A5FE7B050DAD"), "PLACE_16" },
        };
    }

    /// <summary>
    /// Looked up by GUID in ContentToolsUpdateWorker to name the items of a multi-command add
    /// submenu. Only id and name are read there.
    /// </summary>
    struct InternalCommand
    {
        public Guid id;
        public string name;
        public bool supportMultiItems;
        public bool executable;

        public InternalCommand(Guid idValue, string nameValue, bool supportMultiItemsValue, bool executableValue)
        {
            id = idValue;
            name = nameValue;
            supportMultiItems = supportMultiItemsValue;
            executable = executableValue;
        }
    }

    class ContentToolsUpdateWorker : IExternalEventWorker
    {
        private readonly Document m_document;
        private readonly string m_rowsJson;
        private readonly Dictionary<Guid, IExternalDataManagerServer> m_extServers;
        private readonly Dictionary<Guid, InternalCommand> m_allCommands;
        /// <summary>
        /// Execute fills this list and nothing clears it, so running Execute twice on one worker
        /// appends a second copy of every tool.
        /// </summary>
        private IList<InternalContentTool> m_toolsDefault = new List<InternalContentTool>();

        public ContentToolsUpdateWorker(Document doc, string rowsJson, 
            Dictionary<Guid, IExternalDataManagerServer> extServers, Dictionary<Guid, InternalCommand> allCommands)
        {
            m_document = doc;
            m_rowsJson = rowsJson;
            m_extServers = extServers;
            m_allCommands = allCommands;
        }

        /// <summary>
        /// Empty until Execute has run. Returns the live list rather than a copy.
        /// </summary>
        public IList<InternalContentTool> GetContentTools()
        {
            return m_toolsDefault;
        }

        public void Execute(UIApplication uiApp)
        {
            // Without a browser host nothing is built, and GetContentTools keeps returning an
            // empty list.
            if (ExternalDataMgrBrowserHost.Instance == null)
            {
                return;
            }
            try
            {
                // 1 Create "Add" tool as a dropdown button.
                // 2 Create sub-menu items with commands added by external servers.
                IList<String> pickedRowIds = Newtonsoft.Json.JsonConvert.DeserializeObject<IList<String>>(m_rowsJson);
                // m_rowsJson is a JSON array of "server|row" ids. The dictionary has one key per
                // distinct server among them.
                Dictionary<Guid, IList<long>> selectedServers = ExternalDataMgrBrowserHost.Instance.getServerAndRows(pickedRowIds);

                // Create the built-in "Add" command as a dropdown button.
                var addTool = new InternalContentTool(
                    "dropdown",
                    ExternalDataMgrUI.Properties.Resource.String_Tool_Add,
                    AddCommandIds.BuiltInToolIcons[ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Add.Guid],
                    ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Add.Guid.ToString()
                );
                var subMenus = new List<InternalMenuItem>();
                foreach(var server in m_extServers)
                {
                    IExternalDataManagerServer extServer = server.Value;
                    IList<ExternalDataManagerCommandId> addTools = extServer.GetCommandsForAdd();
                    // The disabled state for the Add menu is requested with an empty row list, so
                    // it does not depend on which rows are picked.
                    IList<ExternalDataManagerCommandId> disabledCmds = extServer.GetDisabledCommands(m_document, new List<long>());
                    // A server with no add commands adds nothing to the dropdown.
                    if (addTools.Count == 1)
                    {
                        // If the server only registers one Add command, then show it directly in Add drop down button.
                        var menu = new InternalMenuItem(extServer.GetTitle(), addTools[0].Guid.ToString());
                        if (disabledCmds.Contains(addTools[0]))
                        {
                            menu.disabled = true;
                        }
                        subMenus.Add(menu);
                    }
                    else if (addTools.Count > 1) 
                    {
                        // If the server registers more than one Add commands, then show commands in a submenu list.
                        var menu = new InternalMenuItem(extServer.GetTitle(), "");
                        var subMenuItems = new List<InternalMenuItem>();
                        foreach(var toolId in addTools)
                        {
                            // Add commands that are missing from m_allCommands are left out of the
                            // submenu without notice.
                            if (m_allCommands.TryGetValue(toolId.Guid, out InternalCommand command))
                            {
                                var item = new InternalMenuItem(command.name, command.id.ToString());
                                if (disabledCmds.Contains(toolId))
                                {
                                    item.disabled = true;
                                }
                                subMenuItems.Add(item);
                            }
                        }
                        // The parent item keeps disabled false and an empty command, even when
                        // every child item is disabled.
                        menu.menu = subMenuItems;
                        subMenus.Add(menu);
                    }
                }
                addTool.menu = subMenus;
                // The Add tool is disabled when no server added an entry or when every entry is
                // disabled. Example: one server with a single disabled add command gives true. A
                // server with several add commands always counts as enabled, because its parent
                // item is never marked disabled.
                addTool.disabled = subMenus.Count < 1 || !subMenus.Exists(item => { return !item.disabled;});
                // The Add dropdown is always the first tool. What follows depends on how many
                // servers the picked rows span: none adds nothing, several add only a divider, and
                // exactly one adds that server's tools.
                m_toolsDefault.Add(addTool);

                // Create the Reload/Unload/Remove commands as normal buttons.
                if (selectedServers.Count > 1)
                {
                    // Show a divider。
                    m_toolsDefault.Add(new InternalContentTool("divider", "", "", ""));
                }
                else if (selectedServers.Count == 1)
                {
                    // Create tools registered by this external server.
                    Guid serverId = selectedServers.Keys.First();
                    IList<long> rowIds = selectedServers[serverId];
                    // The selected server id must be a key of m_extServers; otherwise the indexer
                    // throws KeyNotFoundException.
                    IExternalDataManagerServer extServer = m_extServers[serverId];

                    IList<ExternalDataManagerTool> extTools = extServer.GetContentTools(m_document);
                    IList<ExternalDataManagerCommandId> disabledCmds = extServer.GetDisabledCommands(m_document, rowIds);

                    // Example: picked rows ["g|3", "g|5"] give rowIds [3, 5] and multiSelected
                    // true. ConvertToInternalTool receives that flag together with the disabled
                    // commands for those rows.
                    bool multiSelected = rowIds.Count > 1;
                    foreach (var toolItem in extTools)
                    {
                        InternalContentTool tool = ExternalDataMgrBrowserHost.Instance.ConvertToInternalTool(
                            toolItem, disabledCmds, multiSelected);
                        m_toolsDefault.Add(tool);
                    }
                }
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException e)
            {
                // A Revit API failure stops the build and is written to the journal. Tools added
                // before the failure stay in the list.
                App.UIApp.Application.WriteJournalComment(e.Message, false);
            }
        }

        public string GetName()
        {
            return "ContentToolsUpdateWorker";
        }
    }

    class ContextMenuUpdateWorker : IExternalEventWorker
    {
        private readonly Document m_document;
        /// <summary>
        /// Holds a single "server|row" id, which Execute splits directly instead of parsing as
        /// JSON.
        /// </summary>
        private readonly string m_rowString;
        private readonly Dictionary<Guid, IExternalDataManagerServer> m_extServers;
        private IList<InternalContentTool> m_toolsDefault = new List<InternalContentTool>();

        public ContextMenuUpdateWorker(Document doc, string rowsJson, Dictionary<Guid, IExternalDataManagerServer> extServers)
        {
            m_document = doc;
            m_rowString = rowsJson;
            m_extServers = extServers;
        }

        public IList<InternalContentTool> GetContentTools()
        {
            return m_toolsDefault;
        }

        public void Execute(UIApplication uiApp)
        {
            if (ExternalDataMgrBrowserHost.Instance == null)
            {
                return;
            }
            try
            {
                String[] ids = m_rowString.Split('|');
                // Any other shape leaves the menu empty. A malformed GUID or number throws
                // FormatException, which passes out of Execute.
                if (ids.Length == 2)
                {
                    // Create tools registered by this external server.
                    Guid serverId = new Guid(ids[0]);
                    IExternalDataManagerServer extServer = m_extServers[serverId];
                    IList<ExternalDataManagerTool> extTools = extServer.GetContentTools(m_document);
                    IList<long> rowIds = new List<long> { Convert.ToInt64(ids[1]) };
                    IList<ExternalDataManagerCommandId> disabledCmds = extServer.GetDisabledCommands(m_document, rowIds);
                    foreach (var toolItem in extTools)
                    {
                        // multiSelected is passed as false, since this path builds tools for
                        // exactly one row.
                        InternalContentTool tool = ExternalDataMgrBrowserHost.Instance.ConvertToInternalTool(
                            toolItem, disabledCmds, false);
                        m_toolsDefault.Add(tool);
                    }
                }
            }
            catch (Autodesk.Revit.Exceptions.ApplicationException e)
            {
                App.UIApp.Application.WriteJournalComment(e.Message, false);
            }
        }

        public string GetName()
        {
            return "ContextMenuUpdateWorker";
        }
    }



}
