// Small working replacement of vtortola.WebSockets.Rfc6455: the RFC 6455 handshake, with the framing of the served WebSocketProtocol package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets.Rfc6455
{
    public class WebSocketFactoryRfc6455 : WebSocketFactory
    {
        private const string AcceptKeySuffix = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private readonly WebSocketListener _listener;

        public WebSocketFactoryRfc6455( WebSocketListener listener )
        {
            _listener = listener;
        }

        public override short Version
        {
            get { return 13; }
        }

        // Answers "101 Switching Protocols" with Sec-WebSocket-Accept and the first requested subprotocol the listener serves.
        public override async Task<WebSocket> AcceptAsync( TcpClient client, Stream stream, IDictionary<string, string> headers, CancellationToken token )
        {
            string key, requested;
            if ( !headers.TryGetValue( "Sec-WebSocket-Key", out key ) || key.Length == 0 )
            {
                // A missing or empty key writes no response to the stream; the caller only gets
                // null.
                return null;
            }
            string accept;
            using ( SHA1 sha1 = SHA1.Create() )
            {
                accept = Convert.ToBase64String( sha1.ComputeHash( Encoding.ASCII.GetBytes( key + AcceptKeySuffix ) ) );
            }
            string[] served = _listener.Options.SubProtocols ?? new string[0];
            string subProtocol = headers.TryGetValue( "Sec-WebSocket-Protocol", out requested )
                ? requested.Split( ',' ).Select( name => name.Trim() ).FirstOrDefault( served.Contains )
                : null;

            // The request's Sec-WebSocket-Extensions is never read and none is answered, so under
            // RFC 6455 the connection runs without extensions such as permessage-deflate.
            var response = new StringBuilder( "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n" );
            response.Append( "Sec-WebSocket-Accept: " ).Append( accept ).Append( "\r\n" );
            if ( subProtocol != null )
            {
                response.Append( "Sec-WebSocket-Protocol: " ).Append( subProtocol ).Append( "\r\n" );
            }
            byte[] bytes = Encoding.ASCII.GetBytes( response.Append( "\r\n" ).ToString() );
            await stream.WriteAsync( bytes, 0, bytes.Length, token ).ConfigureAwait( false );

            var ws = WebSocketProtocol.CreateFromStream( stream, true, subProtocol, System.Net.WebSockets.WebSocket.DefaultKeepAliveInterval );
            return new WebSocketRfc6455( client, ws );
        }
    }
}
