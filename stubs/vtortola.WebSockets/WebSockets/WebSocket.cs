// Small working replacement of vtortola.WebSockets' connection and standard types: what a standard (e.g. RFC 6455) implements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace vtortola.WebSockets
{
    public abstract class WebSocket : IDisposable
    {
        public abstract bool IsConnected { get; }

        // The next text message; null once the connection is closed.
        public abstract Task<string> ReadStringAsync( CancellationToken token );

        public abstract Task WriteStringAsync( string data, CancellationToken token );

        public abstract void Close();

        public abstract void Dispose();
    }

    public abstract class WebSocketFactory
    {
        // The Sec-WebSocket-Version the standard answers.
        public abstract short Version { get; }

        // Answers the upgrade request on the stream and returns the connection, or null to refuse it.
        public abstract Task<WebSocket> AcceptAsync( TcpClient client, Stream stream, IDictionary<string, string> headers, CancellationToken token );
    }

    public class WebSocketFactoryCollection
    {
        private readonly List<WebSocketFactory> _factories = new List<WebSocketFactory>();

        public void RegisterStandard( WebSocketFactory factory )
        {
            _factories.Add( factory );
        }

        internal WebSocketFactory Find( IDictionary<string, string> headers )
        {
            string version;
            short requested;
            if ( !headers.TryGetValue( "Sec-WebSocket-Version", out version ) || !short.TryParse( version, out requested ) )
            {
                return null;
            }
            return _factories.Find( factory => factory.Version == requested );
        }

        internal string Versions
        {
            get { return string.Join( ", ", _factories.ConvertAll( factory => factory.Version ) ); }
        }
    }
}
