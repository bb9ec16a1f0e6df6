using System;
using System.Linq;
using System.Net.Sockets;

namespace WinCAB58.UnicomMode
{
    /// <summary>
    /// Event data for a client that has gone; a null client throws ArgumentNullException, so
    /// handlers can read TcpClient without a null check.
    /// </summary>
    public class TcpClientDisconnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the <see cref="TcpClient"/> that disconnected from the server.
        /// </summary>
        /// <value>The <see cref="TcpClient"/> that disconnected from the server.</value>
        public TcpClient TcpClient { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpClientDisconnectedEventArgs"/> class.
        /// </summary>
        /// <param name="tcpClient">The <see cref="TcpClient"/> that disconnected from the server.</param>
        public TcpClientDisconnectedEventArgs(TcpClient tcpClient) :
            base()
        {
            if (tcpClient == null) throw new ArgumentNullException("tcpClient");
            this.TcpClient = tcpClient;
        }
    }
}
