using System;
using System.Net.Sockets;

namespace WinCAB58.UnicomMode
{
    /// <summary>
    /// Carries the sender and its datagram of type T. Unlike the connect and disconnect args,
    /// neither value is checked for null.
    /// </summary>
    public class TcpDatagramReceivedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Gets the TcpClient.
        /// </summary>
        /// <value>The TcpClient.</value>
        public TcpClient TcpClient { get; private set; }

        /// <summary>
        /// Gets the datagram.
        /// </summary>
        /// <value>The datagram.</value>
        public T Datagram { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpDatagramReceivedEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="tcpClient">The TcpClient that sent the datagram to the server.</param>
        /// <param name="datagram">The received datagram.</param>
        public TcpDatagramReceivedEventArgs(TcpClient tcpClient, T datagram) :
            base()
        {
            this.TcpClient = tcpClient;
            this.Datagram = datagram;
        }
    }
}
