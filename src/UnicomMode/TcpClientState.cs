/*
 * Bundles a TcpClient with its NetworkStream and a byte buffer as the state for one connection.
 * The first constructor requires a client and a buffer, and takes the stream from the client.
 */
namespace WinCAB58.UnicomMode
{
    using System;
    using System.Net.Sockets;

    /// <summary>
    /// Tcp客户端状态
    /// </summary>
    public class TcpClientState
    {
        public TcpClientState(TcpClient tcpClient, byte[] buffer)
        {
            if (tcpClient == null) throw new ArgumentNullException("tcpClient");
            if (buffer == null) throw new ArgumentNullException("buffer");
            Client = tcpClient;
            Buffers = buffer;
            // GetStream throws when the client is not connected, so this constructor needs a
            // connected client.
            Stream = tcpClient.GetStream();
        }

        private byte[] _Buffers;
        public byte[] Buffers
        {
            get { return _Buffers; }
            set { _Buffers = value; }
        }

        private TcpClient _Client;
        public TcpClient Client
        {
            get { return _Client; }
            set { _Client = value; }
        }

        private NetworkStream _Stream;
        public NetworkStream Stream
        {
            get { return _Stream; }
            set { _Stream = value; }
        }

        public TcpClientState(TcpClient client, NetworkStream stream)
        {
            Client = client;
            Stream = stream;
            // This constructor checks nothing: a null stream falls back to the client's, and
            // Buffers stays null.
            if (Stream == null)
            {
                Stream = Client.GetStream();
            }
        }
    }
}
