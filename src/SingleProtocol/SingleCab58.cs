/*
 * Builds and checks short fixed-size byte frames, reporting problems as false with a message in
 * BakStr while the outputs keep their defaults. The 7-byte form carries five bytes followed by two
 * check bytes. The first check byte is the sum of bytes 0 to 4 truncated to a byte, and the second
 * is their XOR. The 16-bit value in bytes 3 and 4 is read big-endian. SetWriteByteVal builds a
 * 14-byte frame with a different check layout. BarStepSwap caps a value at 2500.
 */
using System;

namespace WinCAB58.SingleProtocol
{
    public class SingleCab58
    {
        /// <summary>
        /// 增幅位置计算
        /// </summary>
        /// <param name="_InStepVal">修改为新的值</param>
        /// <returns></returns>
        public static int BarStepSwap(int _InStepVal)
        {
            // Values of 2500 or more become 2500, and lower values, including negatives, pass
            // through: 3000 gives 2500 and 1200 stays 1200.
            int _BakInStepVal = _InStepVal;
            if (_InStepVal >= 2500) _BakInStepVal = 2500;
            return _BakInStepVal;
        }

        #region 解包
        /// <summary>
        /// 数据解包
        /// </summary>
        /// <param name="ReByte">指令头</param>
        /// <param name="Head">字头1</param>
        /// <param name="Reply">应答方式</param>
        /// <param name="Serial">序号</param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool UnPackSuperByte(byte[] ReByte, out byte Head, out byte Reply, out int Serial, out string BakStr)
        {
            BakStr = String.Empty;
            Head = 0;
            Reply = 0;
            Serial = 0;
            // Bytes after the seventh are ignored.
            if (ReByte == null || ReByte.Length < 7)
            {
                BakStr = "协议字节数错误！";
                return false;
            }
            // 0x5F is the first byte PackSuperByte writes, so a frame built by PackSuperByte is
            // refused here.
            if (ReByte[0] == 0x5F)
            {
                BakStr = "上位机指令错误！";
                return false;
            }
            byte[] checkSum = new byte[2];
            // Example: for bytes 10 20 30 40 50 (hex) the expected check bytes are F0 and 10.
            checkSum[0] = (byte)(ReByte[0] + ReByte[1] + ReByte[2] + ReByte[3] + ReByte[4]);
            checkSum[1] = (byte)(ReByte[0] ^ ReByte[1] ^ ReByte[2] ^ ReByte[3] ^ ReByte[4]);
            if (ReByte[5] != checkSum[0])
            {
                BakStr = "验证值高位错误";
                return false;
            }
            if (ReByte[6] != checkSum[1])
            {
                BakStr = "验证值低位错误";
                return false;
            }
            Head = ReByte[1];
            Reply = ReByte[2];
            checkSum = new byte[2];
            checkSum[0] = ReByte[3];
            checkSum[1] = ReByte[4];
            // Joining bytes 3 and 4 as hex text equals ReByte[3] * 256 + ReByte[4]; 0x01, 0x2C
            // give 300.
            string Str = "";
            for (int i = 0; i < checkSum.Length; ++i)
            {
                Str += checkSum[i].ToString("X2");
            }
            Serial = Convert.ToInt32(Str, 16);
            return true;
        }

        /// <summary>
        ///  数据打包
        /// </summary>
        /// <param name="Head">字头1</param>
        /// <param name="Reply">应答方式</param>
        /// <param name="Serial">序号</param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool PackSuperByte(out byte[] WrByte, byte Head, byte Reply, int Serial, out string BakStr)
        {
            BakStr = string.Empty;
            WrByte = null;
            // Only Head 0x55 with Reply 0x5A is accepted, and those two bytes are written as
            // constants after 0x5F.
            if (Head == 0x55 && Reply == 0x5a)
            {
                WrByte = new byte[7];
                WrByte[0] = 0x5F;
                WrByte[1] = 0x55;
                WrByte[2] = 0x5A;
                // Serial must be 0 to 65535. Outside that range Byte.Parse throws
                // OverflowException, which this method does not catch. Example: Serial 300 gives
                // 0x01 and 0x2C.
                WrByte[3] = Byte.Parse((Serial / 256).ToString());
                WrByte[4] = Byte.Parse((Serial % 256).ToString());
                // Example: for Serial 300 the check bytes are 0x3B and 0x7D.
                WrByte[5] = (byte)(WrByte[0] + WrByte[1] + WrByte[2] + WrByte[3] + WrByte[4]);
                WrByte[6] = (byte)((WrByte[0] ^ WrByte[1] ^ WrByte[2] ^ WrByte[3] ^ WrByte[4]) & 0xFF);
                return true;
            }
            else
            {
                BakStr = "指令头，字头错误！";
                return false;
            }
        }
        #endregion
        #region 写入读出指令值
        /// <summary>
        ///  写入指令值
        /// </summary>
        /// <param name="WrByte">写入的字节</param>
        /// <param name="Head">字头1</param>
        /// <param name="Header2">字头2</param>
        /// <param name="action">命令字</param>
        /// <param name="HighVal">数值高位</param>
        /// <param name="LowVal">数值低位</param>
        /// <param name="BakStr">备用值</param>
        /// <param name="ByteLen">长度</param>
        /// <returns></returns>
        public static bool SetWriteByteVal(out byte[] WrByte, byte Head, byte Header2, byte action, byte HighVal, byte LowVal, out string BakStr, int ByteLen = 14)
        {
            WrByte = null;
            BakStr = String.Empty;
            // Only a 14-byte frame is built; any other ByteLen returns false.
            if (ByteLen == 14)
            {
                WrByte = new byte[ByteLen];
                WrByte[0] = Head;
                WrByte[1] = Header2;
                WrByte[2] = 0X00;
                // Bytes 2 and 3 hold 0x000B, and bytes 7 to 11 stay zero.
                WrByte[3] = 0X0B;
                WrByte[4] = action;
                WrByte[5] = HighVal;
                WrByte[6] = LowVal;
                byte DataCheck = 0;
                byte Cache = WrByte[4];
                // Both loops feed one accumulator. The sum of bytes 4 to 13 (bytes 12 and 13 are
                // still zero) is then XORed with bytes 5 to 13, and byte 13 later receives the
                // command byte. Example: action 0x45, high 0x01, low 0x02 give the sum 0x48, then
                // 0x48 ^ 0x01 ^ 0x02 = 0x4B.
                for (int i = 4; i < ByteLen; i++)
                {
                    DataCheck += WrByte[i];
                }
                for (int i = 5; i < ByteLen; i++)
                {
                    DataCheck ^= WrByte[i];
                }
                WrByte[ByteLen - 2] = DataCheck;
                WrByte[ByteLen - 1] = Cache;
                return true;
            }
            else
            {
                BakStr = "位置错误";
                return false;
            }
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="ReByte">读取的字节</param>
        /// <param name="Head">字头</param>
        /// <param name="Reply">模式</param>
        /// <param name="BakVal">过程值</param>
        /// <param name="BakStr">备用字符</param>
        /// <param name="ByteLen">长度</param>
        /// <returns></returns>
        public static bool ReadByteVal(byte[] ReByte, byte Head, byte Reply, out int BakVal, out string BakStr, int ByteLen = 7)
        {
            BakVal = -1;
            BakStr = String.Empty;
            if (ReByte == null)
            {
                BakStr = "协议字节空";
                return false;
            }
            // The array length must equal ByteLen exactly, and only 7 is handled further; a
            // different ByteLen that matches the length still returns false.
            if (ReByte.Length != ByteLen)
            {
                BakStr = "协议字节数错误！";
                return false;
            }
            if (Head != ReByte[0])
            {
                BakStr = "字头错误";
                return false;
            }
            if (Reply != ReByte[1])
            {
                BakStr = "应答方式错误";
                return false;
            }
            if (ByteLen == 7)
            {
                #region 设定变化
                // Byte 2 of the caller's array is replaced before the check. Its two hex digits
                // are swapped as text, "3A" becoming "A3", and the first byte ABase.Str16ToHexByte
                // returns for that text is stored.
                string Src = ReByte[2].ToString("X2");
                Src = Src.Substring(1, 1) + Src.Substring(0, 1);
                ReByte[2] = ABase.Str16ToHexByte(Src)[0];
                #endregion
                #region 数据校验
                // The checks use the swapped byte 2, with the same sum and XOR rule as
                // UnPackSuperByte.
                byte[] checkSum = new byte[2];
                checkSum[0] = (byte)(ReByte[0] + ReByte[1] + ReByte[2] + ReByte[3] + ReByte[4]);
                checkSum[1] = (byte)(ReByte[0] ^ ReByte[1] ^ ReByte[2] ^ ReByte[3] ^ ReByte[4]);
                // A checksum mismatch returns false, with BakVal left at -1.
                if (ReByte[5] != checkSum[0])
                {
                    BakStr = "验证值高位错误";
                    return false;
                }
                if (ReByte[6] != checkSum[1])
                {
                    BakStr = "验证值低位错误";
                    return false;
                }
                #endregion

                checkSum = new byte[2];
                checkSum[0] = ReByte[3];
                checkSum[1] = ReByte[4];
                string Str = "";
                for (int i = 0; i < checkSum.Length; ++i)
                {
                    Str += checkSum[i].ToString("X2");
                }
                // BakVal is ReByte[3] * 256 + ReByte[4], from 0 to 65535.
                BakVal = Convert.ToInt32(Str, 16);
                return true;
            }
            else
            {
                BakStr = "位置错误";
                return false;
            }
        }

        /// <summary>
        /// Unlike the other overload, bytes 0 and 1 are not compared with expected values, and
        /// arrays longer than seven bytes are allowed.
        /// </summary>
        public static bool ReadByteVal(byte[] ReByte, string BakAction, out int BakVal, out string BakStr)
        {
            BakVal = -1;
            BakStr = String.Empty;
            if (ReByte == null)
            {
                BakStr = "协议字节空";
                return false;
            }
            if (ReByte.Length < 7)
            {
                BakStr = "协议字节数错误！";
                return false;
            }
            // Byte 2 of the caller's array is overwritten with the parsed action before the
            // checksum; if parsing fails, false is returned.
            if (Byte.TryParse(BakAction, out ReByte[2]) == false)
            {
                // A failed parse still stores 0 in ReByte[2].
                BakStr = "命令字转换错误";
                return false;
            }
            // The check covers the parsed action, read as decimal text, so "65" is stored as 0x41.
            byte[] checkSum = new byte[2];
            checkSum[0] = (byte)(ReByte[0] + ReByte[1] + ReByte[2] + ReByte[3] + ReByte[4]);
            checkSum[1] = (byte)(ReByte[0] ^ ReByte[1] ^ ReByte[2] ^ ReByte[3] ^ ReByte[4]);
            // As in the other overload, a mismatch returns false.
            if (ReByte[5] != checkSum[0])
            {
                BakStr = "验证值高位错误";
                return false;
            }
            if (ReByte[6] != checkSum[1])
            {
                BakStr = "验证值低位错误";
                return false;
            }
            checkSum = new byte[2];
            checkSum[0] = ReByte[3];
            checkSum[1] = ReByte[4];
            string Str = "";
            for (int i = 0; i < checkSum.Length; ++i)
            {
                Str += checkSum[i].ToString("X2");
            }
            // As above, BakVal is ReByte[3] * 256 + ReByte[4].
            BakVal = Convert.ToInt32(Str, 16);
            return true;
        }
        #endregion

    }
}
