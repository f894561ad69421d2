/*
 * Runs a loopback WebSocket server that turns flat JSON messages from a client into player item
 * descriptors for the host. Start picks a free port between 55000 and 56000, starts a listener and
 * launches an accept loop on the thread pool; each accepted connection is read message by message.
 * A message holding only a pid hands the process id to AppProcess, and any other is parsed by
 * SchedulePlayerItem, checked against the host and either passed to HostClient.AddPlayerItem or
 * answered with a rejection. _client holds the current connection and is shared by the accept
 * loop, the connection handler and callers of RespondToClient. A static list keeps servers so one
 * can be found again by its owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using vtortola.WebSockets;
using vtortola.WebSockets.Rfc6455;
using System.Net.NetworkInformation;
using Newtonsoft.Json;

namespace DynamoPlayer
{
    public class PlayerServer
    {
        /// <summary>
        /// Tag recording who started a server; GetExistingServer looks servers up by it.
        /// </summary>
        public enum Owner
        {
            None,
            Dynamo,
            GDRevit,
            GDExtension,
            Extension
        }

        private WebSocketListener _server;
        private WebSocket _client;
        private const int _portRangeStart = 55000;
        private const int _portRangeEnd = 56000;
        private const int _serverRetryMax = 50;

        /// <summary>
        /// Shared by all instances without a lock; Store skips a server already in the list,
        /// Dismiss removes it.
        /// </summary>
        private static List<PlayerServer> _allPlayerServers = new List<PlayerServer>();

        public static void Store( PlayerServer newServer )
        {
            if ( !_allPlayerServers.Contains( newServer ) )
            {
                _allPlayerServers.Add( newServer );
            }
        }

        public static void Dismiss( PlayerServer existingServer )
        {
            _allPlayerServers.Remove( existingServer );
        }

        public static PlayerServer GetExistingServer( Owner startedBy )
        {
            // Returns the first stored server with that owner, or null when none matches.
            return _allPlayerServers.Find( server => server.StartedBy == startedBy );
        }

        public PlayerAppProcess AppProcess { get; set; }

        public PlayerHost HostClient { get; set; }

        public bool IsRunning { get; private set; }

        public Owner StartedBy { get; set; }

        public PlayerServer( PlayerAppProcess appProcess )
        {
            AppProcess = appProcess;
            HostClient = null;
            StartedBy = Owner.None;
        }

        /// <summary>
        /// -1 until Start has succeeded; afterwards the port the listener is bound to.
        /// </summary>
        public int Port
        {
            get
            {
                if ( !IsRunning ) return -1;
                return ((IPEndPoint) _server.LocalEndpoint).Port;
            }
        }

        /// <summary>
        /// Collects the local ports of active TCP connections, TCP listeners and UDP listeners,
        /// then returns the lowest port in the range that is in none of them and not in
        /// rangeExceptions, or 0 when every port is taken.
        /// </summary>
        private int GetFreePort( int rangeStart, int rangeEnd, IEnumerable<int> rangeExceptions )
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            IEnumerable<IPEndPoint> connactions = properties.GetActiveTcpConnections().Select( connaction => connaction.LocalEndPoint );
            IPEndPoint[] tcpEPs = properties.GetActiveTcpListeners();
            IPEndPoint[] udpEPs = properties.GetActiveUdpListeners();

            IEnumerable<int> usedPorts = connactions.Concat( tcpEPs ).Concat( udpEPs ).Select( endPoint => endPoint.Port );
            // Range takes a count, so 56000 - 55000 + 1 = 1001 ports and both ends are included.
            IEnumerable<int> freePorts = Enumerable.Range( rangeStart, rangeEnd - rangeStart + 1 ).Except( usedPorts ).Except( rangeExceptions );

            return freePorts.FirstOrDefault();
        }

        public void Start( Owner startedBy = Owner.None )
        {
            // Start only logs this and goes on, so the server can run before a host is attached.
            if ( HostClient == null )
            {
                Logger.reportError( "Host client is not initialized" );
            }


            // Every port already tried is kept here, so GetFreePort does not hand back a port that
            // just failed.
            List<int> usedPorts = new List<int>();
            for ( int i = 0; i < _serverRetryMax; i++ )
            {
                try
                {
                    // Attempts 0 to 48 ask GetFreePort; the last attempt, i = 49, binds port 0 so
                    // the operating system chooses any free port. E.g. if 55000 fails to bind, it
                    // is in usedPorts and the next attempt gets 55001 when that one is free.
                    int port = (i < (_serverRetryMax-1)) ? GetFreePort( _portRangeStart, _portRangeEnd, usedPorts ) : 0;
                    usedPorts.Add( port );

                    IPEndPoint ep = new IPEndPoint( IPAddress.Loopback, port );

                    // Listens on loopback only, offers the "text" sub-protocol, and registers the
                    // RFC 6455 standard before Start.
                    _server = new WebSocketListener( ep, new WebSocketListenerOptions() { SubProtocols = new[] { "text" } } );
                    var rfc6455 = new WebSocketFactoryRfc6455( _server );
                    _server.Standards.RegisterStandard( rfc6455 );
                    _server.Start();
                }
                catch ( Exception aex )
                {
                    // A failed attempt is logged and the next one begins; _server may still refer
                    // to the failed listener, which is why success is judged by IsStarted.
                    Logger.reportError( "Error Handling connection: " + aex.GetBaseException().Message ); 
                    continue;
                }

                if ( _server != null && _server.IsStarted )
                {
                    break;
                }
            }

            if ( _server == null || !_server.IsStarted )
            {
                Logger.reportError( "Mono Echo Server failed to start, try again later " );
                return;
            }

            // The owner is recorded only once a listener has started.
            StartedBy = startedBy;

            // The port is read back from the listener, not taken from the attempt, so it is right
            // whichever attempt succeeded.
            int chosenPort = ((IPEndPoint) _server.LocalEndpoint).Port;
            if ( AppProcess != null )
                AppProcess.Port = chosenPort;
            Logger.reportStatus( "Mono Echo Server started at " + chosenPort );
            IsRunning = true;
            var cancellation = new CancellationTokenSource();
            // The accept loop runs on the thread pool and Start returns without waiting for a
            // client.
            Task.Run( () => AcceptWebSocketClientsAsync( _server, cancellation.Token ) );
        }

        public bool ClientConnected()
        {
            return _client != null && _client.IsConnected;
        }

        /// <summary>
        /// Sends one JSON string to the current client without awaiting the write, so this returns
        /// before the message is sent.
        /// </summary>
        public void RespondToClient( string json )
        {
            if ( _client == null || !_client.IsConnected )
            {
                //something is not ok ..should never happen for host client
                Logger.reportError( "null or not connected ws client " );
                return;
            }
            _client.WriteStringAsync( json, default(CancellationToken) );
        }

        // Separate thread
        private async Task AcceptWebSocketClientsAsync( WebSocketListener server, CancellationToken token )
        {
            while ( !token.IsCancellationRequested )
            {
                try
                {
                    // _client is replaced by each newly accepted connection.
                    _client = await server.AcceptWebSocketAsync( token );
                    Logger.reportStatus( "Connected " + _client?.ToString() );
                    if ( _client != null )
                    {
                        // The handler is awaited, so a second client is accepted only after the
                        // current connection has ended.
                        await Task.Run( () => HandleConnectionAsync( _client, token ) );
                    }
                }
                catch ( Exception aex )
                {
                    // Accept failures are logged and the loop tries again.
                    Logger.reportError( "Error Accepting clients: " + aex.GetBaseException().Message );
                }
            }
            Logger.reportStatus( "Server Stop accepting clients" );
        }

        // Separate thread
        private async Task HandleConnectionAsync( WebSocket ws, CancellationToken cancellation )
        {
            try
            {
                // Reads one message per turn until the socket disconnects or the token is
                // cancelled; a null message makes both handlers below return false.
                while ( ws.IsConnected && !cancellation.IsCancellationRequested )
                {
                    string msg = await ws.ReadStringAsync( cancellation ).ConfigureAwait( false );
                    Logger.reportStatus( "Message: " + msg );
                    // The startup notification is checked first; only a message it does not
                    // consume is treated as a request.
                    if ( !ProcessStartupNotification( msg ) )
                    {
                        SchedulePlayerItem( msg );
                    }
                }
            }
            catch ( Exception aex )
            {
                // Any exception from reading or parsing, such as malformed JSON or an invalid bool
                // or pid, ends this connection after a best-effort close.
                Logger.reportError( "Error Handling connection: " + aex.GetBaseException().Message );
                try
                {
                    ws.Close();
                }
                catch
                {
                }
            }
            finally
            {
                // Clearing _client makes ClientConnected false and RespondToClient refuse until
                // the accept loop takes a new client.
                ws.Dispose();
                ws = null;
                _client = null;
            }
        }

        /// <summary>
        /// The message must deserialize to a flat string-to-string map; anything else throws into
        /// HandleConnectionAsync, which closes the connection.
        /// </summary>
        private bool ProcessStartupNotification(string msg)
        {
            if ( msg == null ) return false;
            IDictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>( msg );
            if ( data != null )
            {
                // Only a map with exactly one entry, "pid", counts: {"pid":"4312"} calls
                // AcquireProcess(4312), and a non-numeric pid makes Convert.ToInt32 throw.
                if ( data.Count == 1 && data.ContainsKey( PlayerGenericKeys.ProcessId ) )
                {
                    //this message is generated on successfull start of extension host (ahead of clients connect)
                    AppProcess?.AcquireProcess( Convert.ToInt32( data[PlayerGenericKeys.ProcessId] ) );
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when an item was built, accepted by CanSchedulePlayerItem and handed
        /// to the host; every other path returns false without answering the client, except a host
        /// refusal.
        /// </summary>
        private bool SchedulePlayerItem( string msg )
        {
            if ( msg == null ) return false;

            IDictionary<string, string> data = JsonConvert.DeserializeObject<Dictionary<string, string>>( msg );
            if ( data != null )
            {
                PlayerItemDescriptor newItem = null;

                //just one entry and it is the clean action ==> request file cleaning from client
                if ( data.Count == 1 && data.ContainsKey( PlayerItemKeys.Action ) && data[PlayerItemKeys.Action] == PlayerItemValues.Clean )
                {
                    // A lone clean request gets no id or path; the id check below cannot match it,
                    // so this item is kept.
                    newItem = new PlayerItemDescriptor();
                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForClean;
                }

                // source 
                if ( data.Count <= PlayerItemKeys.MaxKeysAccepted && data.ContainsKey( PlayerItemKeys.Id ) )
                {
                    if ( data.ContainsKey( PlayerItemKeys.Path ) || data.ContainsKey( PlayerItemKeys.FileContents ) )
                    {
                        if ( data.ContainsKey( PlayerItemKeys.Action ) )
                        {
                            newItem = new PlayerItemDescriptor();
                            // A missing path or contents becomes "", which the extension check
                            // below treats as absent.
                            newItem.Path = data.ContainsKey( PlayerItemKeys.Path ) ? data[PlayerItemKeys.Path] : "";
                            newItem.FileContents = data.ContainsKey( PlayerItemKeys.FileContents ) ? data[PlayerItemKeys.FileContents] : "";
                            newItem.Id = data[PlayerItemKeys.Id];

                            if ( data.ContainsKey( PlayerItemKeys.DependencyPath ) )
                            {
                                newItem.DependencyPath = data[PlayerItemKeys.DependencyPath];
                            }
                            if ( data.ContainsKey( PlayerItemKeys.IgnoreInputs ) )
                            {
                                // bool.Parse accepts "true" or "false" in any case; any other text
                                // throws and ends the connection.
                                newItem.IgnoreInputs = bool.Parse( data[PlayerItemKeys.IgnoreInputs] );
                            }
                            if ( data.ContainsKey( PlayerItemKeys.ResultGraph ) )
                            {
                                newItem.IncludeGraphInResult = bool.Parse( data[PlayerItemKeys.ResultGraph] );
                            }
                            if ( data.ContainsKey( PlayerItemKeys.DbModeOnly ) )
                            {
                                newItem.DbModeOnly = bool.Parse( data[PlayerItemKeys.DbModeOnly] );
                            }

                            // Clean is not a case here, so
                            // {"id":"7","path":"a.dyn","action":"clean"} falls to default and is
                            // refused; the lone form above is the only clean request accepted.
                            switch ( data[PlayerItemKeys.Action] )
                            {
                                default:
                                    Logger.reportError( "Invalid action requested for " + newItem.Id + newItem.Path );
                                    return false;

                                case PlayerItemValues.Play:
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForRun;
                                    // NodeDetails stays null when the request does not carry it.
                                    newItem.NodeDetails = data.ContainsKey( PlayerItemKeys.NodeDetails ) ? data[PlayerItemKeys.NodeDetails] : null;
                                    break;

                                case PlayerItemValues.Edit:
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForEdit;
                                    break;

                                case PlayerItemValues.NodeInfo:
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForNodesInfo;
                                    newItem.NodeDetails = data.ContainsKey( PlayerItemKeys.NodeDetails ) ? data[PlayerItemKeys.NodeDetails] : null;
                                    break;

                                case PlayerItemValues.ExecuteNode:
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForNodeExecution;
                                    // An executenode request without nodetoexecuteid is refused,
                                    // because there would be no node to run.
                                    if ( data.ContainsKey( PlayerItemKeys.NodeToExecute ) )
                                    {
                                        newItem.NodeToExecuteId = data[PlayerItemKeys.NodeToExecute];
                                    }
                                    else
                                    {
                                        Logger.reportError( "Insufficient info for node execution " + newItem.Id + newItem.Path );
                                        return false;
                                    }
                                    break;

                                case PlayerItemValues.Save:
                                    newItem.Status = PlayerItemDescriptor.ProcessingStatus.WaitForSave;
                                    break;
                            }

                            {
                                // only .dyn files supported
                                string extension = "";
                                // The path's extension is compared lower-cased, so "Wall.DYN"
                                // gives ".dyn" and passes while "Wall.dyf" is refused; with no
                                // path, contents alone count as .dyn, and with neither the empty
                                // extension is refused.
                                if ( !string.IsNullOrEmpty( newItem.Path ) )
                                {
                                    extension = System.IO.Path.GetExtension( newItem.Path ).ToLower();
                                }
                                else if ( !string.IsNullOrEmpty( newItem.FileContents ) )
                                {
                                    //if contents is present and no file extension then assume dynamo without asking
                                    extension = ".dyn";
                                }
                                if ( extension.CompareTo( ".dyn" ) != 0 )
                                {
                                    Logger.reportError( "Invalid running engine " + newItem.Id + newItem.Path );
                                    return false;
                                }
                            }
                        }
                    }
                }

                // CanSchedulePlayerItem also sends the rejection to the client when it says no.
                if ( newItem != null && CanSchedulePlayerItem( newItem ) )
                {
                    HostClient.AddPlayerItem( newItem );
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts a new item only when the host's list is empty, counting items of every status,
        /// and the host's override agrees. Otherwise it replies
        /// {"id":..,"path":..,"result":reason}, e.g. {"id":"7","path":"a.dyn","result":"busy"}; for
        /// a lone clean item id and path are null.
        /// </summary>
        private bool CanSchedulePlayerItem( PlayerItemDescriptor newItem )
        {
            string rejectionResult = PlayerGenericValues.HostIsBusy;
            // && short-circuits, so while the list is not empty the host is not asked and the
            // reason stays "busy".
            bool canSchedule = !HostClient.HasAnyPlayerItems() && HostClient.CanSchedulePlayerItem( newItem, ref rejectionResult );

            if ( canSchedule == false )
            {
                Dictionary<string, string> result = new Dictionary<string, string>
                {
                    {PlayerItemKeys.Id, newItem.Id},
                    {PlayerItemKeys.Path, newItem.Path},
                    {PlayerItemKeys.Result, rejectionResult}
                };
                var payload = JsonConvert.SerializeObject( result );

                // The write is started without awaiting it, through the current _client.
                _client.WriteStringAsync( payload, default(CancellationToken) );
            }

            return canSchedule;
        }
    }
}
