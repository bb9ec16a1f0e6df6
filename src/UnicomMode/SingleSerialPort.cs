/*
 * Static helpers around a SerialPort the caller owns and passes in on every call. They list port
 * names into a MyComboBox and open a port with one stop bit, no parity and no handshake. They
 * write text or bytes after discarding pending input, read only when exactly the expected count is
 * waiting, and close. Each helper returns true or false and hands exception messages back through
 * BakStr instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;

namespace WinCAB58.UnicomMode
{
    /// <summary>
    /// convey串口配置类
    /// </summary>
    public class SingleSerialPort
    {
        /// <summary>
        ///  获取所有合法的串口
        /// </summary>
        /// <param name="Cmb"></param>
        /// <returns></returns>
        public static bool GetPortNames(ref MyComboBox Cmb, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                string[] PortArray = SerialPort.GetPortNames();
                Cmb.DataSource = PortArray;
                // The order of names from GetPortNames is not guaranteed, and the last one is
                // selected.
                Cmb.SelectedIndex = PortArray.Length - 1;
                return true;
            }
            catch (Exception ex)
            {
                //在没有串口时会报错--未将对象引用设置到对象的实例
                Cmb.SelectedIndex = -1;
                // The message comes from the caught exception, and SelectedIndex has been reset to
                // -1.
                BakStr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 写入字符
        /// </summary>
        /// <param name="serialPort1"></param>
        /// <param name="WrString"></param>
        /// <param name="IsBackRuning"></param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool Write(SerialPort serialPort1, String WrString, out bool IsBackRuning, out string BakStr)
        {
            BakStr = string.Empty;
            // IsBackRuning is set to true on every path, including failure.
            IsBackRuning = true;
            try
            {
                // Unlike SingSerial.Write, this does not open a closed port; it returns false with
                // a message.
                if (serialPort1.IsOpen)
                {
                    // Encoding.ASCII turns any character outside ASCII into '?'.
                    byte[] WrByte = System.Text.Encoding.ASCII.GetBytes(WrString);
                    // 把底层串口的输入缓冲区中的数据丢弃
                    serialPort1.DiscardInBuffer();
                    // 发送数据
                    serialPort1.Write(WrByte, 0, WrByte.Length);
                }
                else
                {
                    BakStr = "串口未打开！";
                    return false;

                }
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// 写入byte
        /// </summary>
        /// <param name="serialPort1"></param>
        /// <param name="WrByte"></param>
        /// <param name="IsBackRuning"></param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool Write(SerialPort serialPort1, byte[] WrByte, out bool IsBackRuning, out string BakStr)
        {
            BakStr = string.Empty;
            // IsBackRuning is set to true here too, on every path.
            IsBackRuning = true;
            try
            {
                if (serialPort1.IsOpen)
                {
                    // With input discarded first, bytes that arrived before this write are not
                    // read back as its reply.
                    serialPort1.DiscardInBuffer();//将底层串口的输入缓冲区中的数据丢弃
                    serialPort1.Write(WrByte, 0, WrByte.Length);
                }
                else
                {
                    BakStr = "串口未打开！";
                    return false;

                }
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// 读取字节
        /// </summary>
        /// <param name="serialPort1"></param>
        /// <param name="ReByte"></param>
        /// <param name="BakStr"></param>
        /// <param name="DataLength"></param>
        /// <returns></returns>
        public static bool Read(SerialPort serialPort1, out byte[] ReByte, out string BakStr, int DataLength = 8)
        {
            BakStr = string.Empty;
            ReByte = null;
            try
            {
                int Count = serialPort1.BytesToRead;
                // Succeeds only when exactly DataLength bytes are waiting. With fewer or more,
                // nothing is read and the bytes stay in the driver for a later call.
                if (DataLength == Count)
                {
                    byte[] bytes = new byte[Count];
                    // Read can return fewer bytes than asked, so ReByte is sized to rc.
                    int rc = serialPort1.Read(bytes, 0, bytes.Length);
                    // 作一个转换
                    ReByte = new byte[rc];
                    Array.Copy(bytes, 0, ReByte, 0, rc);
                    return true;
                }
                else
                {
                    BakStr = "指令字错误!";
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public static bool Open(SerialPort serialPort1, string PortName, string BaudRate, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                // A port that is already open is left untouched and reported as a failure, so its
                // settings are never changed while it is open.
                if (serialPort1.IsOpen)
                {
                    BakStr = "串口已打开！";
                    return false;
                }
                //打开串口
                serialPort1.PortName = PortName;
                // A non-numeric BaudRate throws FormatException, which is caught below and
                // returned as false.
                serialPort1.BaudRate = Convert.ToInt32(BaudRate);
                serialPort1.StopBits = StopBits.One;//停止位
                serialPort1.Parity = Parity.None;//
                serialPort1.Handshake = Handshake.None;
                serialPort1.Open();
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public static bool Open(SerialPort serialPort1, string PortName, int BaudRate, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                // Same steps as the string overload, without the text conversion of the baud rate.
                if (serialPort1.IsOpen)
                {
                    BakStr = "串口已打开！";
                    return false;
                }
                //打开串口
                serialPort1.PortName = PortName;
                serialPort1.BaudRate = BaudRate;
                serialPort1.StopBits = StopBits.One;
                serialPort1.Parity = Parity.None;
                serialPort1.Handshake = Handshake.None;
                serialPort1.Open();
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <param name="serialPort1"></param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool Close(SerialPort serialPort1, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                // Closing a port that is not open is reported as false.
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
                else
                {
                    BakStr = "串口未打开！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 串口是否打开
        /// </summary>
        /// <param name="serialPort1"></param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool IsOpen(SerialPort serialPort1, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                // A null serialPort1 throws here and is reported as false, the same as a closed
                // port.
                return serialPort1.IsOpen;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }
        }

    }
}
