// Small working replacement of vtortola.WebSockets.Rfc6455's connection: text messages over a System.Net.WebSockets.WebSocket.
using System;
using System.IO;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets.Rfc6455
{
    public class WebSocketRfc6455 : WebSocket
    {
        private readonly TcpClient _client;
        private readonly System.Net.WebSockets.WebSocket _ws;
        private readonly SemaphoreSlim _sending = new SemaphoreSlim( 1, 1 );

        public WebSocketRfc6455( TcpClient client, System.Net.WebSockets.WebSocket ws )
        {
            _client = client;
            _ws = ws;
        }

        public override bool IsConnected
        {
            get { return _ws.State == WebSocketState.Open; }
        }

        // A close from the client is answered, and null returned.
        public override async Task<string> ReadStringAsync( CancellationToken token )
        {
            if ( !IsConnected )
            {
                return null;
            }
            var buffer = new byte[4096];
            using ( var message = new MemoryStream() )
            {
                WebSocketReceiveResult received;
                do
                {
                    received = await _ws.ReceiveAsync( new ArraySegment<byte>( buffer ), token ).ConfigureAwait( false );
                    // Only a Close frame is told apart: a binary message is joined and decoded as
                    // UTF-8 just like text.
                    if ( received.MessageType == WebSocketMessageType.Close )
                    {
                        await SendAsync( () => _ws.CloseOutputAsync( WebSocketCloseStatus.NormalClosure, "", token ), token ).ConfigureAwait( false );
                        return null;
                    }
                    message.Write( buffer, 0, received.Count );
                }
                while ( !received.EndOfMessage );
                return Encoding.UTF8.GetString( message.GetBuffer(), 0, (int) message.Length );
            }
        }

        public override Task WriteStringAsync( string data, CancellationToken token )
        {
            var bytes = new ArraySegment<byte>( Encoding.UTF8.GetBytes( data ) );
            return SendAsync( () => _ws.SendAsync( bytes, WebSocketMessageType.Text, true, token ), token );
        }

        public override void Close()
        {
            if ( _ws.State == WebSocketState.Open || _ws.State == WebSocketState.CloseReceived )
            {
                // Sends the close frame and blocks until it is written, without waiting for the
                // client's reply or closing the TCP client; only Dispose closes that.
                SendAsync( () => _ws.CloseOutputAsync( WebSocketCloseStatus.NormalClosure, "", CancellationToken.None ), CancellationToken.None ).Wait();
            }
        }

        public override void Dispose()
        {
            _ws.Dispose();
            _client.Close();
        }

        // One frame at a time: the server writes replies from other threads without waiting for them.
        private async Task SendAsync( Func<Task> send, CancellationToken token )
        {
            await _sending.WaitAsync( token ).ConfigureAwait( false );
            try
            {
                await send().ConfigureAwait( false );
            }
            finally
            {
                _sending.Release();
            }
        }
    }
}
