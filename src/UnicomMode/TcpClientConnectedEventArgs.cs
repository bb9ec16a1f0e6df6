using System;
using System.Net.Sockets;

namespace WinCAB58.UnicomMode
{
    /// <summary>
    /// Event data for a newly connected client; the client is required, and the private setter
    /// keeps it fixed after construction.
    /// </summary>
    public class TcpClientConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="TcpClient"/> that connected to the server.
        /// </summary>
        /// <value>The <see cref="TcpClient"/> that connected to the server.</value>
        public TcpClient TcpClient { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpClientConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="tcpClient">The <see cref="TcpClient"/> that connected to the server.</param>
        public TcpClientConnectedEventArgs(TcpClient tcpClient) :
            base()
        {
            if (tcpClient == null) throw new ArgumentNullException("tcpClient");
            this.TcpClient = tcpClient;
        }
    }
}
