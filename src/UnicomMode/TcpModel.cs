/*
 * Keeps one TCP connection in static fields, shared by every caller and thread. Client parses a
 * command, and if no connection exists, AsyncConnect opens one, waiting up to two seconds, and
 * starts a read chain. HandleDatagramReceived copies each chunk and raises DatagramReceived, which
 * passes it to the form's handler; a zero-byte read closes the client and raises
 * ClientDisconnected. Close clears the endpoint, then the stream, then the client. A separate
 * thread run by Go polls the same stream, gathers bytes in ListenByt and takes 145-byte XML
 * commands from it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using WinCAB58.SingleProtocol;
using WinCAB58.Model;
using WinCAB58.Business;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using WinCAB58.Entity;

namespace WinCAB58.UnicomMode
{
    #region eadp
    /// <summary>
    /// Eadp协议相关。全部是静态方法和静态事件。
    /// </summary>
    public class TcpModel
    {
        public static byte[] s_bHead = new byte[] { 0x55, 0x5A };
        public static byte[] s_bConn = new byte[] { 0xA5, 0xFF, 0xFF, 0xFF };
        public static byte[] s_bDisConn = new byte[] { 0xA5, 0xFF, 0xFF, 0xFF };
        /// <summary>
        /// Null means there is no connection: Client connects only while it is null, and
        /// AsyncConnect, HandleDatagramReceived and Close set it back to null.
        /// </summary>
        public static TcpClient NetClient = null;
        /// <summary>
        /// Shared by the writes in Client and the polling loop in Go, and passed as the sender of
        /// both events.
        /// </summary>
        public static NetworkStream NetStream = null;
        /// <summary>
        /// Set by Client after connecting; Go reads its address and port for its log line, and
        /// Close clears it.
        /// </summary>
        public static IPEndPoint ipendpoint = null;
        public static Thread AutoTcp_Thread = null;
        /// <summary>
        /// Go loops while this is true; AutoTcp_StopThread clears it before aborting the thread.
        /// </summary>
        public static bool AutoTcp_Run = false;
        /// <summary>
        /// Bytes received by Go across passes, so a command split over several reads is joined
        /// before the 145-byte check.
        /// </summary>
        public static byte[] ListenByt = null;

        /// <summary>
        /// 接收到平台发出的ntfy通知命令数据事件
        /// </summary>
        public static event EventHandler<TcpDatagramReceivedEventArgs<byte[]>> DatagramReceived;       
        /// <summary>
        /// 协议收到数据
        /// </summary>
        public static TcpClientState clientState;
        /// <summary>
        /// 断开连接通知
        /// </summary>
        public static event EventHandler<TcpClientDisconnectedEventArgs> ClientDisconnected;

        /// <summary>
        /// 是否为数字
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool IsNumberic(string message, out int result)
        {
            // The pattern allows digits only, so a sign, a space or an empty string fails and
            // leaves result at -1.
            System.Text.RegularExpressions.Regex rex =
            new System.Text.RegularExpressions.Regex(@"^\d+$");
            result = -1;
            if (rex.IsMatch(message))
            {
                // A digit string above int.MaxValue matches the pattern, but int.Parse then throws
                // OverflowException.
                result = int.Parse(message);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 创建socket
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="DevID"></param>
        /// <param name="message"></param>
        /// <param name="StrBak"></param>
        /// <returns></returns>
        public static bool Client(string Url, string DevID, string message, out string StrBak)
        {
            try
            {
                byte[] Command = null;
                // The message text is turned into bytes first; a failure here is caught below, so
                // the method returns false with an empty StrBak.
                ABase.StringToByte(message, out Command, out StrBak);
                StrBak = ABase.ToHexString(Command, 0);
                return Client(Url, DevID, Command, out StrBak);
            }
            catch (Exception ex)
            {
                Loger.Text(null, "Client:" + ex.Message);
                StrBak = string.Empty;
            }
            return false;

        }


        /// <summary>
        /// 创建socket
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="DevID"></param>
        /// <param name="Command"></param>
        /// <param name="StrBak"></param>
        /// <returns></returns>
        public static bool Client(string Url, string DevID, byte[] Command, out string StrBak)
        {
            StrBak = string.Empty;
            try
            {
                // Host and port come from the URL; when it gives no port, Uri uses the scheme's
                // default, e.g. 80 for http.
                Uri uri = new Uri(Url);

                // An existing client is reused as is; a new connection is made only when none is
                // held.
                if (NetClient == null)
                {
                    Loger.Text(null, "开始连接主机:" + uri.Host);
                    NetClient = new TcpClient();
                    AsyncConnect(uri.Host, uri.Port);
                    // AsyncConnect has already waited for the connection and clears NetClient on
                    // failure; this loop then allows up to four more 500 ms pauses before giving
                    // up.
                    int count = 4;
                    while (count -- > 0)
                    {
                        if (NetClient != null)
                        {
                            break;
                        }
                        Thread.Sleep(500);
                    }
                    if (NetClient == null)
                    {
                        // The failure text follows the form's language: Chinese for CHN, English
                        // otherwise.
                        if( frmCab58._Language == Language.CHN )
                            ABase.ShowLabel(Program.s_fm.labelConState, "连接失败或超时");
                        else
                            ABase.ShowLabel(Program.s_fm.labelConState, "Connection timeout");
                        return false;
                    }
                    // The receive and disconnect handlers are attached when a new connection has
                    // just been made, once: a handler left from the last connection is removed first.
                    DatagramReceived -= device_PlaintextReceived;
                    DatagramReceived += new EventHandler<TcpDatagramReceivedEventArgs<byte[]>>(device_PlaintextReceived);
                    ClientDisconnected -= OnDisconnected;
                    ClientDisconnected += new EventHandler<TcpClientDisconnectedEventArgs>(OnDisconnected);
                }
                if (NetClient == null)
                {
                    return false;
                }
                // Saved so that Go can name the remote address and port in its log.
                ipendpoint = NetClient.Client.RemoteEndPoint as IPEndPoint;             
                NetStream = NetClient.GetStream();
                // BeginWrite returns before the bytes are sent; HandleDatagramWritten ends the
                // write, with the client passed as the state.
                NetStream.BeginWrite(Command, 0, Command.Length, HandleDatagramWritten, NetClient);
                // Placeholders are out of order: time, then device id, then host, then the command
                // as hex.
                StrBak = string.Format("{0:HH:mm:ss}->{3}发送指令(to {1})：{2}", DateTime.Now, uri.Host, ABase.ToHexString(Command, 0), DevID);
                Loger.Text(null, StrBak);             
            }
            catch (Exception ex)
            {
                StrBak = string.Format("{0:HH:mm:ss}->{1}", DateTime.Now, ex.Message);
                Loger.Text(null, StrBak);
                return false;
            }
            // There is a 30 ms pause after every send.
            Thread.Sleep(30);
            return true;
        }

        /// <summary>
        /// 异步连接IP
        /// </summary>
        /// <param name="strHost"></param>
        /// <param name="nPort"></param>
        public static bool AsyncConnect(string strHost , int nPort)
        {
            IAsyncResult ar = null;
            try
            {
                // The host is resolved and connected in the background; an error raised at once,
                // e.g. a port out of range, closes and clears the client.
                ar = NetClient.BeginConnect(strHost, nPort, ConnectCallback, NetClient);
            }
            catch (Exception ex)
            {
                Loger.Text(null , ex.Message);
                NetClient.Close();
                NetClient = null;
                return false;
            }
            // Post-decrement gives four checks, so at most 4 × 500 ms = 2 s is waited before the
            // attempt is dropped.
            int count = 4;
            while (!ar.IsCompleted && count -- > 0 )
            {               
                Thread.Sleep(500);
            }
            // A connection still pending after the wait is closed and NetClient cleared, so the
            // caller sees null and reports failure.
            if (!ar.IsCompleted)
            {
                NetClient.Close();
                NetClient = null;
                return false;
            }
            try
            {
                // EndConnect throws if the connection was refused or failed; that path also closes
                // and clears the client.
                NetClient.EndConnect(ar);
                // The receive buffer matches the socket's receive buffer size and is reused for
                // every read of this connection.
                byte[] recBuffer = new byte[NetClient.ReceiveBufferSize];
                clientState = new TcpClientState(NetClient, recBuffer);
                NetStream = NetClient.GetStream();
                // Starts the read chain: each completed read in HandleDatagramReceived starts the
                // next one.
                NetStream.BeginRead(clientState.Buffers, 0,
                            clientState.Buffers.Length, HandleDatagramReceived,
                            clientState);
            }
            catch (Exception ex)
            {
                Loger.Text(null , ex.Message);
                NetClient.Close();
                NetClient = null;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 原来的连接
        /// </summary>
       /// <param name="ar"></param>
        private static void ConnectCallback(IAsyncResult ar)
        {
        }
       
        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="ar">网络IAsyncResult</param>
        private static void HandleDatagramWritten(IAsyncResult ar)
        {
            try
            {
                // The state is the TcpClient passed to BeginWrite in Client.
                TcpClient client = (TcpClient)ar.AsyncState;
                client.GetStream().EndWrite(ar);
            }
            catch (Exception ex)
            {
                // A broken or closed connection fails here as an I/O or disposed-object error.
                Loger.Text(null, "写数据网络异常：" + ex.Message);
            }
        }


        /// <summary>
        /// 收到数据
        /// </summary>
        /// <param name="sender">TcpClient发送者</param>
        /// <param name="datagram">数据</param>
        private static void RaiseDatagramReceived(TcpClient sender, byte[] datagram)
        {
            // Runs on the read callback's thread; the stream is passed as sender and the client
            // travels in the event args.
            if (DatagramReceived   != null)
            {
                DatagramReceived(NetStream, new TcpDatagramReceivedEventArgs<byte[]>(sender, datagram));
            }
        }

        /// <summary>
        /// 连接已断开
        /// </summary>
        /// <param name="sender">TcpClient发送者</param>
        /// <param name="e">ClientDisconnectedException消息</param>
        private static void OnDisconnected(object sender, TcpClientDisconnectedEventArgs e)
        {
            // Raised on the receive thread while it holds the client's lock; the window is updated
            // on its own thread, without waiting, so that a Close waiting for that lock can finish.
            Program.s_fm.BeginInvoke(new Action(Program.s_fm.OnDisnconnected));
        }

        /// <summary>
        /// Passes every received chunk, as it arrived, to the form's handler; no framing is done
        /// here.
        /// </summary>
        private static void device_PlaintextReceived(object sender, TcpDatagramReceivedEventArgs<byte[]> e)
        {                      
            frmCab58._Handler.HandleData(e.Datagram);           
        }


        /// <summary>
        /// 客户端断开连接
        /// </summary>
        /// <param name="tcpClient"></param>
        private static void RaiseClientDisconnected(TcpClient tcpClient)
        {
            // Raised from HandleDatagramReceived inside its lock on the client.
            if (ClientDisconnected != null)
            {
                ClientDisconnected(NetStream, new TcpClientDisconnectedEventArgs(tcpClient));
            }
        }

        /// <summary>
        /// 收到数据处理
        /// </summary>
        /// <param name="ar"></param>
        private static void HandleDatagramReceived(IAsyncResult ar)
        {
            // After Close has cleared the client, a late callback stops here without ending the
            // read or starting another.
            if (NetClient == null)
            {
                return;
            }
            TcpClientState clientState = (TcpClientState)ar.AsyncState;
            NetworkStream stream = clientState.Stream;
            int recv = 0;
            try
            {
                // A failed EndRead is counted as zero bytes, so a broken connection takes the same
                // path as a normal close.
                recv = stream.EndRead(ar);
            }
            catch
            {
                recv = 0;
            }
            // Zero bytes means the remote side closed. Its client is closed, and NetClient is
            // cleared so the next Client call reconnects.
            if (recv == 0)
            {
                if (NetClient != null)
                {
                    // Close locks the same client object, so the two teardowns cannot run at once.
                    lock (NetClient)
                    {
                        clientState.Client.Close();
                        NetClient = null;
                        RaiseClientDisconnected(clientState.Client);
                    }
                    return;
                }
            }
            try
            {
                // Only the recv bytes are copied, since the shared buffer is overwritten by the
                // next read; e.g. 20 bytes in an 8192-byte buffer give a 20-byte datagram.
                byte[] datagram = new byte[recv];
                Buffer.BlockCopy(clientState.Buffers, 0, datagram, 0, recv);               
                // The event is raised before the next read starts, so the next chunk waits until
                // the handler returns.
                RaiseDatagramReceived(clientState.Client, datagram);
                stream.BeginRead(clientState.Buffers, 0,
                            clientState.Buffers.Length, HandleDatagramReceived,
                            clientState);
            }
            catch (Exception ex)
            {
                Loger.Text(null ,ex.Message);
            }
        }

        /// <summary>
        /// 关闭socket
        /// </summary>
        /// <param name="StrBak"></param>
        /// <returns></returns>
        public static bool Close(out string StrBak)
        {
            // The connection label is cleared before the teardown.
            ABase.ShowLabel(Program.s_fm.labelConState, "");
            StrBak = string.Empty;
            try
            {
                // Each field is read into a local first, the lock is taken on that object, and the
                // field is checked again inside, so two callers close it only once.
                IPEndPoint endPoint = ipendpoint;
                if (endPoint != null)
                {
                    lock (endPoint)
                    {
                        if (ipendpoint != null)
                        {
                            ipendpoint = null;
                        }
                    }
                }

                NetworkStream netStream = NetStream;
                if (netStream != null)
                {
                    lock (netStream)
                    {
                        if (NetStream != null)
                        {
                            NetStream.Close();
                            NetStream = null;
                        }
                    }
                }
                // The client goes last; a read still pending fails once the socket closes, and if
                // its callback runs after this point it stops at its first check.
                TcpClient netClient = NetClient;
                if (netClient != null)
                {
                    lock (netClient)
                    {
                        if (NetClient != null)
                        {
                            NetClient.Close();
                            NetClient = null;
                        }
                    }
                }
                // Returns true even when nothing was open.
                return true;
            }
            catch (Exception ex)
            {
                StrBak = string.Format("{0:HH:mm:ss}->{1}", DateTime.Now, ex.Message);
                Loger.Text(null, StrBak);
                return false;
            }
        }

        /// <summary>
        /// 休眠
        /// </summary>
        /// <param name="SleepTime"></param>
        private static void Sleep(int SleepTime = 500)
        {
            // Defaults to 500 ms.
            Thread.Sleep(SleepTime);
        }


        /// <summary>
        /// 开启线程
        /// </summary>
        public static void AutoTcp_StartThread()
        {
            // A running thread is stopped first, so only one polling loop runs at a time.
            if (AutoTcp_Thread != null) AutoTcp_StopThread();
            // The flag is set before the thread starts, so Go's loop runs its first pass.
            AutoTcp_Run = true;
            AutoTcp_Thread = new Thread(new ParameterizedThreadStart(Go));
            AutoTcp_Thread.Start("a");
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        public static void AutoTcp_StopThread()
        {
            try
            {
                // The flag is cleared and the loop given 500 ms to notice before the thread is
                // aborted; any exception, e.g. when no thread was started, is swallowed.
                AutoTcp_Run = false;
                Sleep();
                AutoTcp_Thread.Abort();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 开启线程走动
        /// </summary>
        /// <param name="message"></param>
        private static void Go(object message)
        {
            string StrBak = string.Empty;
            while (AutoTcp_Run)
            {
                try
                {                    
                    // A fresh 4096-byte buffer is made on every pass, so a read takes at most 4096
                    // bytes.
                    byte[] buffer = new byte[4096];
                    // If NetStream is null this access throws; the error is logged below and the
                    // loop tries again.
                    if (NetStream.DataAvailable)
                    {
                        if (NetStream.CanRead)
                        {                            
                            int iresult = NetStream.Read(buffer, 0, buffer.Length);
                            byte[] bByte = null;
                            ABase.OperByte(iresult, out bByte, ref buffer, out StrBak);
                            ABase.OperByte(bByte, ref ListenByt, out StrBak);
                            ABase.ByteToString(ListenByt, out StrBak);
                            Loger.Text(null, "接收：-->" + StrBak);                            
                        }
                    }                   
                    // A command is taken only once its 145 bytes are all in the buffer.
                    if (ListenByt != null && ListenByt.Length >= 145)
                    {
                        byte[] bCommand = null;
                        // The first 145 bytes of the gathered data are taken as one candidate
                        // command.
                        ABase.OperByte(145, out bCommand, ListenByt, out StrBak);
                        string sCommand = string.Empty;
                        // The bytes are searched as text for the ComCount marker.
                        ABase.ByteToString(bCommand, out sCommand);

                        // The marker must occur after the start of the text; an index of 0 takes
                        // the else branch. Both a command (7) and the refusal (-1) enter.
                        if (sCommand.IndexOf("<ComCount>7</ComCount>") > 0 || sCommand.IndexOf("<ComCount>-1</ComCount>") > 0)
                        {
                            // The command's bytes leave the buffer, so it is handled once.
                            ABase.OperByte(145, ref ListenByt, out StrBak);
                            SoftAgreement soft = XmlUtil.DeserializeObj<SoftAgreement>(sCommand);
                            // A ComCount of -1 is the refusal: the message says a host of the same
                            // type is already connected. Application.Exit returns, so the steps
                            // below still run for this command.
                            if (soft.ComCount == -1)
                            {                               
                                MessageBox.Show("已有同类型的上位机连接，请稍后再试！");
                                Application.Exit();
                            }
                            // The command's Command field is hex text; its bytes are added to the
                            // form's ReByte.
                            ABase.StrToHex(soft.Command, out bCommand, out StrBak);
                            ABase.OperByte(bCommand, ref frmCab58.ReByte, out StrBak);

                            // Throws if Close has cleared ipendpoint; the error is logged, and the
                            // command has already left the buffer.
                            StrBak = string.Format("{0:HH:mm:ss}->接收数据(from {1}:{2})：{3}", DateTime.Now, ipendpoint.Address, ipendpoint.Port, soft.Command);

                            Loger.Text(null, StrBak);
                        }
                        else
                            ABase.OperByte(1, ref ListenByt, out StrBak);                        
                    }                    
                }
                catch (Exception ex)
                {
                    // Any error in a pass is logged and the loop carries on while AutoTcp_Run
                    // stays true.
                    StrBak = string.Format("{0:HH:mm:ss}->{1}", DateTime.Now, ex.Message);
                    Loger.Text(null, StrBak);                  
                }
            }
        }
    }

    #endregion
 
}
