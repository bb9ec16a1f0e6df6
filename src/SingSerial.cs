/*
 * Wraps one SerialPort set to one stop bit, no parity and no handshake, and gathers incoming bytes
 * in the background. S_DataReceived appends whatever the driver holds to the shared Buf under
 * LockBuf. Read hands the whole gathered array to the caller and resets Buf to null. Write opens
 * the port on demand, drops pending driver input and sends the bytes. Exceptions are caught,
 * logged through Loger.Text and reported as false with a message, and once Free has disposed the
 * port every later call reports failure.
 */
using System;
using System.IO.Ports;
using WinCAB58.Business;

// 串口操作
namespace WinCAB58
{
    /// <summary>
    /// 操作接口
    /// </summary>
    public class SingSerial
    {
        /// <summary>
        /// 锁争用
        /// </summary>
        private object LockBuf = new object();

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Com">例"COM1"</param>
        /// <param name="Rate"></param>
        public SingSerial(string Com, int Rate)
        {
            try
            {
                // The port is only configured here; it is opened by Open or by the first Write.
                S = new SerialPort();
                S.PortName = Com;
                S.BaudRate = Rate;
                S.StopBits = StopBits.One;
                S.Parity = Parity.None;
                S.Handshake = System.IO.Ports.Handshake.None;
                // DataReceived is raised on a thread other than the caller's, which is why Buf is
                // shared through LockBuf.
                S.DataReceived += new SerialDataReceivedEventHandler(S_DataReceived);
                valid = true;
            }
            catch (Exception e)
            {
                // Free then releases what was created. If S was never assigned, Free fails as well
                // and its own message is logged. Free(out BakStr) here writes the BakStr field.
                BakStr = e.Message;
                Loger.Text(e, BakStr);
                if (!Free(out BakStr))
                    Loger.Text(e, BakStr);
                valid = false;
            }
        }
        #endregion 构造函数

        /// <summary>
        /// 串口设置状态
        /// </summary>
        private bool valid;

        /// <summary>
        /// 串口设置状态
        /// </summary>
        public bool Valid
        {
            // Reports only whether construction succeeded, not whether the port is open or still
            // exists after Free.
            get {return valid;}
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <returns>成功/失败</returns>
        public bool Open()
        {
            try
            {
                // S is null after Free, so this returns false. Opening a port that is already open
                // throws and also ends in false.
                if (S == null) return false;
                S.Open();
                return true;
            }
            catch (Exception e)
            {
                BakStr = e.Message;
                Loger.Text(e, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 是否打开
        /// </summary>
        /// <returns>true:已打开/false:未打开</returns>
        public bool IsOpen()
        {
            if (S == null) return false;
            return S.IsOpen;
        }

        /// <summary>
        /// 写入
        /// </summary>
        /// <param name="WrByte">写入的字节</param>
        /// <param name="BakStr">备用字符</param>
        /// <returns></returns>
        public bool Write(byte[] WrByte, out string BakStr)
        {
            // In Write, Read and Free, BakStr is the out parameter, which hides the field of the
            // same name.
            BakStr = String.Empty;
            try
            {
                if (!S.IsOpen) S.Open();
                // This clears only bytes still held by the driver. Bytes the receive handler has
                // already moved into Buf stay there for the next Read.
                S.DiscardInBuffer();
                S.Write(WrByte, 0, WrByte.Length);
                return true;
            }
            catch (Exception e)
            {
                BakStr = e.Message;
                Loger.Text(e, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="ReByte">读取到的值</param>
        /// <param name="BakStr">备用字符</param>
        /// <returns></returns>
        public bool Read(out byte[] ReByte, out string BakStr)
        {
            ReByte = null;
            BakStr = String.Empty;
            try
            {
                // The length is read again under the lock, so bytes that the receive handler
                // appended after this first check are copied too before Buf is set to null.
                int count = (Buf == null) ? 0 : Buf.Length;
                // Buf is null when nothing has arrived since the last Read; the caller then gets
                // false and a message.
                if (count > 0)
                {
                    lock (LockBuf)
                    {
                        count = Buf.Length;
                        ReByte = new byte[count];
                        Array.Copy(Buf, ReByte, count);
                        // Resetting Buf gives the data to the caller alone, and the next
                        // DataReceived starts a new array.
                        Buf = null;
                    }
                    return true;
                }
                BakStr = "数据缓存空！";
                return false;
            }
            catch (Exception e)
            {
                BakStr = e.Message;
                Loger.Text(e, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 释放
        /// </summary>
        /// <param name="BakStr">备用字符</param>
        /// <returns></returns>
        public bool Free(out string BakStr)
        {
            BakStr = String.Empty;
            try
            {
                // After this, S is null. Open and IsOpen return false, and Write or Free fail into
                // their catch blocks.
                if (S.IsOpen) S.Close();
                S.Dispose();
                S = null;
                return true;
            }
            catch (Exception e)
            {
                BakStr = e.Message;
                Loger.Text(e, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 串口
        /// </summary>
        private SerialPort S;

        /// <summary>
        /// 缓存数组
        /// </summary>
        private byte[] Buf;

        /// <summary>
        /// 字符串操作
        /// </summary>
        private String BakStr = String.Empty;

        /// <summary>
        /// 送数
        /// </summary>
        /// <param name="_src">来源</param>
        /// <param name="_dest">目的</param>
        /// <param name="_BakStr">备用字符</param>
        /// <returns></returns>
        public static bool OperByte(byte[] _src, ref byte[] _dest, out String _BakStr)
        {
            _BakStr = String.Empty;
            try
            {
                if (_src == null)
                {
                    _BakStr = "源数组不可空!";
                    return false;
                }

                // When _dest is null it becomes the same array as _src, not a copy. Otherwise a
                // new array is built: for example, a 3-byte _dest and a 2-byte _src give 5 bytes,
                // with the old _dest bytes first.
                if (_dest == null)
                {
                    _dest = _src;
                }
                else
                {
                    byte[] NewByte = new byte[_src.Length + _dest.Length];
                    Array.Copy(_dest, 0, NewByte, 0, _dest.Length);
                    Array.Copy(_src, 0, NewByte, _dest.Length, _src.Length);
                    _dest = NewByte;
                }

                return true;
            }
            catch (Exception e)
            {
                _BakStr = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 中断接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void S_DataReceived(
            object sender,
            SerialDataReceivedEventArgs e)
        {
            // Reads only the count waiting at this moment.
            int BytesToRead = S.BytesToRead;
            if (BytesToRead > 0)
            {
                byte[] _Buf = new byte[BytesToRead];
                int rc = S.Read(_Buf, 0, _Buf.Length);
                if (rc > 0)
                {
                    // Only the rc bytes read are kept.
                    if (rc < _Buf.Length) Array.Resize(ref _Buf, rc);
                    lock (LockBuf)
                    {
                        // OperByte's error text goes into the BakStr field. The lock keeps Read
                        // from taking Buf while it is being replaced.
                        OperByte(_Buf, ref Buf, out BakStr);
                    }
                }
            }
        }

    }
}
