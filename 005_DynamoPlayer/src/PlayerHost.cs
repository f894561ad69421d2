/*
 * Base host that collects player item descriptors handed over by PlayerServer and answers the
 * connected client through that server. PlayerItems is shared between the server's connection
 * thread, which adds items, and the host, which reads them, so every access here locks the list
 * itself. CanSchedulePlayerItem and RaiseExecutionEvent only log an error in this base class, and
 * CanSchedulePlayerItem refuses, so a working host overrides them. AddPlayerItem appends an item
 * and then raises the execution event.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DynamoPlayer
{
    public class PlayerHost
    {
        protected readonly PlayerServer PlayerServer;
        /// <summary>
        /// Guarded by lock(PlayerItems) in each method of this class; items are only added here,
        /// never removed.
        /// </summary>
        protected List<PlayerItemDescriptor> PlayerItems = new List<PlayerItemDescriptor>();

        public PlayerHost( PlayerServer server )
        {
            PlayerServer = server;
        }

        public virtual void AddPlayerItem( PlayerItemDescriptor newItem )
        {
            lock ( PlayerItems )
            {
                PlayerItems.Add( newItem );
            }
            // Raised after the lock is released, so the event handler does not run while holding
            // the list lock.
            RaiseExecutionEvent();
        }

        public bool HasAnyPlayerItems()
        {
            lock ( PlayerItems )
            {
                return PlayerItems.Count > 0;
            }
        }

        /// <summary>
        /// True as soon as one item is in a WaitFor... state; None, Cancelled and the in-progress
        /// states such as Running or Saving do not count.
        /// </summary>
        public bool HasPlayerItemsWaiting()
        {
            lock ( PlayerItems )
            {
                foreach ( PlayerItemDescriptor item in PlayerItems )
                {
                    if ( item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForRun ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForEdit ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForNodesInfo ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForNodeExecution ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForClean ||
                        item.Status == PlayerItemDescriptor.ProcessingStatus.WaitForSave
                        )
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// PlayerServer passes rejectionResult preset to "busy"; an override may replace it with
        /// the reason sent back to the client.
        /// </summary>
        public virtual bool CanSchedulePlayerItem( PlayerItemDescriptor newItem, ref string rejectionResult )
        {
            Logger.reportError( "can scheduled base class called ..something is wrong with host initialization" );
            return false;
        }

        protected virtual void RaiseExecutionEvent()
        {
            Logger.reportError( "raise execution event base class called ..something is wrong with host initialization" );
        }

        protected bool CheckConnection()
        {
            return PlayerServer.ClientConnected();
        }

        /// <summary>
        /// Sends a one-entry JSON object, e.g. docname "Plan.rvt" becomes {"docname":"Plan.rvt"}.
        /// </summary>
        protected void SendDocumentName( string docname )
        {
            Dictionary<string, string> data = new Dictionary<string, string>
            {
                {PlayerGenericKeys.DocName, docname }
            };
            var payload = JsonConvert.SerializeObject( data );

            PlayerServer.RespondToClient( payload );
        }
    }
}
