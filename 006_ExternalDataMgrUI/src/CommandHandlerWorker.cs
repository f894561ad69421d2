/*
 * Runs an external server's command on picked rows as a Revit external-event worker, then
 * refreshes the grid data and views. Create checks the ids and builds the worker, resolving the
 * server once from the current browser host. Execute later runs the command inside an asynchronous
 * journal event.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using UserInterfaceUtility.Framework.APIHandlers;

namespace ExternalDataMgrUI
{
    class CommandHandlerWorker : IExternalEventWorker
    {
        private readonly Document m_document;
        private readonly IExternalDataManagerServer m_server;
        private readonly ExternalDataManagerCommandId m_cmdId;
        private readonly IList<long> m_rowIds;

        private CommandHandlerWorker(Document doc, Guid serverId, Guid cmdId, IList<long> rowIds)
        {
            m_document = doc;
            // Resolved once at construction. The result is null when no browser host exists or the
            // host has no such server.
            m_server = ExternalDataMgrBrowserHost.Instance?.GetServer(serverId);
            m_cmdId = new ExternalDataManagerCommandId(cmdId);
            m_rowIds = rowIds;
        }

        /// <summary>
        /// Returns null when the server or command GUID is empty, when rowIds is null, or when
        /// construction throws, so callers must check for null before queueing the worker.
        /// </summary>
        public static CommandHandlerWorker Create(Document doc, Guid serverId, Guid cmdId, IList<long> rowIds)
        {
            try
            {
                if (serverId == Guid.Empty || cmdId == Guid.Empty || rowIds == null)
                {
                    return null;
                }

                return new CommandHandlerWorker(doc, serverId, cmdId, rowIds);
            }
            catch (Exception)
            {

            }
            return null;
        }

        public void Execute(UIApplication uiApp)
        {
            AddInJournalClient.JournalWriter.WriteAsyncEvent("ExternalDataMgr command "
                + ExternalDataMgrBrowserHost.Instance?.GetCommandName(m_cmdId.Guid) + " executed", 
                () =>                 
                {
                    // With no server the command is skipped, but the views below are still
                    // updated.
                    m_server?.OnCommand(m_document, m_cmdId, m_rowIds);

                    // Only the fixed GUID that AddCommandIds pairs with SAVE_POSITION_16, and
                    // Reload, make the grid reload its data. Every other command only updates the
                    // views.
                    if (m_cmdId.Guid == new Guid("4FE882D9-62B5-463B-B810-708C8B0D9BD7") 
                            || m_cmdId.Guid == ExternalDataManagerCommands.BuiltInExternalDataManagerCommands.Reload.Guid)
                    {
                        ExternalDataMgrBrowserHost.Instance.RaiseUpdateDataEvent();
                    }

                    ExternalDataManagerUtils.UpdateAllViews(m_document);
    
                }, -1);
        }

        public string GetName()
        {
            return "CommandHandlerWorker";
        }
   }
}
