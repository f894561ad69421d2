// Small working replacement of vtortola.WebSockets' listener: accepts TCP clients, reads the HTTP upgrade request and hands it to the registered standard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets
{
    public class WebSocketListenerOptions
    {
        /// <summary>
        /// SubProtocols is stored but never read in this stub. Neither the listener nor
        /// WebSocketFactory.AcceptAsync sees it, so no subprotocol is negotiated.
        /// vtortola.WebSockets, by contrast, matches it against the client's Sec-WebSocket-Protocol
        /// during the handshake.
        /// </summary>
        public string[] SubProtocols { get; set; }
    }

    public class WebSocketListener
    {
        private readonly TcpListener _listener;

        public WebSocketListener( IPEndPoint endpoint, WebSocketListenerOptions options )
        {
            _listener = new TcpListener( endpoint );
            Options = options ?? new WebSocketListenerOptions();
            Standards = new WebSocketFactoryCollection();
        }

        public WebSocketListenerOptions Options { get; private set; }

        public WebSocketFactoryCollection Standards { get; private set; }

        public bool IsStarted { get; private set; }

        public EndPoint LocalEndpoint
        {
            get { return _listener.LocalEndpoint; }
        }

        public void Start()
        {
            _listener.Start();
            IsStarted = true;
        }

        // Waits for the next client whose upgrade request a registered standard accepts; others get "400 Bad Request".
        public async Task<WebSocket> AcceptWebSocketAsync( CancellationToken token )
        {
            while ( true )
            {
                token.ThrowIfCancellationRequested();
                TcpClient client = await _listener.AcceptTcpClientAsync().ConfigureAwait( false );
                try
                {
                    NetworkStream stream = client.GetStream();
                    IDictionary<string, string> headers = await ReadUpgradeRequestAsync( stream, token ).ConfigureAwait( false );
                    WebSocketFactory standard = headers == null ? null : Standards.Find( headers );
                    WebSocket ws = standard == null ? null : await standard.AcceptAsync( client, stream, headers, token ).ConfigureAwait( false );
                    if ( ws != null )
                    {
                        return ws;
                    }
                    byte[] refusal = Encoding.ASCII.GetBytes( "HTTP/1.1 400 Bad Request\r\nSec-WebSocket-Version: " + Standards.Versions + "\r\nConnection: close\r\n\r\n" );
                    await stream.WriteAsync( refusal, 0, refusal.Length, token ).ConfigureAwait( false );
                }
                catch ( IOException )
                {
                }
                client.Close();
            }
        }

        // Reads the request head up to its blank line; null unless it is a GET asking to upgrade to websocket.
        private static async Task<IDictionary<string, string>> ReadUpgradeRequestAsync( Stream stream, CancellationToken token )
        {
            var head = new StringBuilder();
            var one = new byte[1];
            while ( !head.ToString().EndsWith( "\r\n\r\n", StringComparison.Ordinal ) )
            {
                if ( await stream.ReadAsync( one, 0, 1, token ).ConfigureAwait( false ) == 0 )
                {
                    return null;
                }
                head.Append( (char) one[0] );
            }

            string[] lines = head.ToString().Split( new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );
            if ( lines.Length == 0 || !lines[0].StartsWith( "GET ", StringComparison.Ordinal ) )
            {
                return null;
            }
            var headers = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );
            foreach ( string line in lines.Skip( 1 ) )
            {
                int colon = line.IndexOf( ':' );
                if ( colon > 0 )
                {
                    headers[line.Substring( 0, colon ).Trim()] = line.Substring( colon + 1 ).Trim();
                }
            }

            string upgrade, connection;
            bool upgrading = headers.TryGetValue( "Upgrade", out upgrade ) && upgrade.IndexOf( "websocket", StringComparison.OrdinalIgnoreCase ) >= 0
                && headers.TryGetValue( "Connection", out connection ) && connection.IndexOf( "Upgrade", StringComparison.OrdinalIgnoreCase ) >= 0;
            return upgrading ? headers : null;
        }
    }
}
