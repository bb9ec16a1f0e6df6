/*
 * Specializes PduBase for frames whose header is CMD_TYPE_AM or CMD_TYPE_DEBUGGER. Incoming data
 * flows from PduBase.HandleData through FindPdu to CheckSum here, then to HandlePDU, which
 * forwards the payload to the frmCab58 given to SetFrame. The static Pack methods build outgoing
 * frames in the same layout: header, length, command, data, then a byte sum and an XOR taken over
 * the command and data. Callers send the returned buffer themselves.
 */
using System;
using BRARITOR.transfer;

namespace WinCAB58.UnicomMode
{
    public class AMPduHandler : PduBase
    {
        private frmCab58 _frame = null; //dialog to show

        public AMPduHandler() //初始化头类型
        {
            // Only these two headers are recognised, so frames with any other header bytes are
            // skipped as noise.
            _HeaderList.Add(CMD_TYPE_AM);
            _HeaderList.Add(CMD_TYPE_DEBUGGER);
        }

        public void SetFrame(frmCab58 Frame)
        {
            _frame = Frame;
        }

        //唯一校验值
        public override int CheckSum(int nHeader, byte[] cmd, int nPos, int nPduLen)
        {
            if (cmd == null) return err_checksum;

            // nPos is the first payload byte, the command, and nPduLen counts command, data and
            // the two check bytes, matching the length field PackCmd writes.
            int nMaxLength = cmd.Length - nPos; //剩余长度

            // Lengths 10 and 105 pass this guard even when the buffer is short. For 10 the guard
            // below still rejects a short buffer, while 105 goes on to the unchecked accept.
            if ((nMaxLength < nPduLen) && (nPduLen != 10) && (nPduLen != 105))
            {
                return err_checksum;
            }

            bool bCheckSum = true;
            byte crc1 = 0x00;
            byte crc2 = cmd[nPos]; 

            if (nPduLen < 100)
            {
                if (nPos < 0 || nPduLen < 2 || nMaxLength < nPduLen)
                {
                    return err_checksum;
                }

                //计算1
                for (int i = nPos; i < (nPos + nPduLen - 2); i++)
                {
                    // crc1 is the byte-wrapped sum of every payload byte except the last two.
                    crc1 += cmd[i];
                }

                //计算2，从4开始,就是60 51一直到 校验l8位前面，然后异域
                //理论上是从协议标示开始，结果只从上位机指令开始
                for (int i = nPos + 1; i < (nPos + nPduLen - 2); i++)
                {
                    // crc2 starts from the first payload byte and XORs in the rest, up to the
                    // check bytes. Example payload 45 01 02 48 46 (hex): the sum is 0x48 and the
                    // XOR 0x45 ^ 0x01 ^ 0x02 = 0x46, so it passes.
                    crc2 ^= cmd[i];
                }
            }
            else
            {
                // Payloads of 100 bytes or more return err_ok (0) without being checked.
                return 0;
            }
            bCheckSum = (crc1 == cmd[nPos + nPduLen - 2]) && (crc2 == cmd[nPos + nPduLen - 1]);

            return bCheckSum ? err_ok : err_checksum;
        }

        //处理一个PDU
        public override bool HandlePDU(int nHeader, byte[] pData, int nPos, int nPduLen)
        {
            // Without a frame the payload is dropped. PduBase.HandleData ignores this result and
            // has already moved past the bytes.
            if (_frame == null) return false;

            return _frame.HandlePDU(nHeader, pData, nPos, nPduLen);
        }

        //打包为调试器命令 后续多个任务确定后传递调试器类型
        public static int PackDebuggerCmd(out byte[] buf, short cmd, byte[] pData)
        {
            // Debugger commands use header 0x7F7F and the two-byte command overload of PackCmd.
            short uHead = CMD_TYPE_DEBUGGER;

            return PackCmd(out buf, uHead, cmd, pData);
        }

        //通用的打包函数 尾部的校验和先不校验
        public static int PackCmd(out byte[] buf, short uHead, short cmd, byte[] pData)
        {
            // The length below reads pData.Length directly, so a null pData throws.
            // Example: 7 data bytes give 6+7+2 = 15 bytes in total, and the length field holds 11.
            // Lengths above 255 are truncated, since only byte 3 is written.
            int nPduLen = (2 + 2 + 2) + pData.Length + 2;//uHead(2)+uLength(2)+标识+数据长度+校验

            buf = new byte[nPduLen];
            buf[0] = (byte)(uHead >> 8);
            buf[1] = (byte)(uHead & 0xff);
            buf[2] = 0;
            buf[3] = (byte)(nPduLen - 4); //去除长度外的长度
            buf[4] = (byte)(cmd >> 8);  //命令
            buf[5] = (byte)(cmd & 0xff);

            Buffer.BlockCopy(pData, 0, buf, 6, pData.Length);
            byte crc1 = 0;//算法1从母命令到校验位前的所有命令相加
            byte crc2 = buf[4];//算法2从母命令到校验位前的所有命令的异或
            // crc1 sums, and crc2 XORs, buf[4] through buf[nPduLen - 3], the command and data.
            // This is the same span CheckSum checks on receipt.
            for (int i = 4; i < nPduLen - 2; i++)
            {
                crc1 += buf[i];
            }
            for (int i = 5; i < nPduLen - 2; i++)
            {
                crc2 ^= buf[i];
            }
            buf[nPduLen - 2] = crc1;
            buf[nPduLen - 1] = crc2;
            return nPduLen;
        }


        /// <summary>
        /// One-byte command variant: the frame is 7 bytes plus data, so seven data bytes give 14
        /// bytes with a length field of 10. A null pData throws.
        /// </summary>
        public static int PackCmd(out byte[] buf, short uHead, byte cmd, byte[] pData)
        {
            int nPduLen = (2 + 2 + 1) + pData.Length + 2;//uHead(2)+uLength(2)+标识+数据长度+校验

            buf = new byte[nPduLen];
            buf[0] = (byte)(uHead >> 8);
            buf[1] = (byte)(uHead & 0xff);
            buf[2] = 0;
            buf[3] = (byte)(nPduLen - 4); //去除长度外的长度
            buf[4] = cmd;  //命令
            Buffer.BlockCopy(pData, 0, buf, 5, pData.Length);

            byte crc1 = 0;//算法1从母命令到校验位前的所有命令相加
            byte crc2 = buf[4];//算法2从母命令到校验位前的所有命令的异或
            for (int i = 4; i < nPduLen - 2; i++)
            {
                crc1 += buf[i];
            }
            for (int i = 5; i < nPduLen - 2; i++)
            {
                crc2 ^= buf[i];
            }
            buf[nPduLen - 2] = crc1;
            buf[nPduLen - 1] = crc2;
            return nPduLen;
        }

        //打包一个数据
        public static void PackShort(ref byte[] buf, int pos, short uData)
        {
            // Writes uData big-endian; buf needs room at pos + 1.
            buf[pos] = (byte)(uData >> 8);
            buf[pos + 1] = (byte)(uData & 0xff);
        }

        //打包设备控制命令
        public static int PackDeviceCtrlCmd(out byte[] buf, short uYear, byte bMon, byte bDay, short uNum)
        {
            // Data layout: 0x01, year high and low, month, day, number high and low. The result is
            // a 15-byte frame under header 0x7F7F with command 0x0D01.
            byte[] pData = new byte[1 + 2 + 1 + 1 + 2];
            pData[0] = 0x01;
            PackShort(ref pData, 1, uYear);
            pData[3] = bMon;
            pData[4] = bDay;
            PackShort(ref pData, 5, uNum);

            return PackDebuggerCmd(out buf, PDU_DBG_CTRL_DEVICE_REQ, pData);
        }

        //创建CC指令
        public static int PackCCCmd(out byte[] buf)
        {
            byte[] pData = new byte[1 + 2 + 1 + 1 + 2];
            // PDU_AM_QUERY_CMD is a short, so the two-byte command overload is chosen. Seven zero
            // data bytes give a 15-byte frame with command bytes 0x00, 0xCC.
            return PackCmd(out buf, CMD_TYPE_AM, PDU_AM_QUERY_CMD, pData);
        }

        //打包AM指令
        public static int PackAMCmd_NO_Data(out byte[] buf, byte cmd)
        {
            byte[] pData = new byte[1 + 2 + 1 + 1 + 2];
           
            // A byte cmd selects the one-byte overload; all seven data bytes are zero.
            return PackCmd(out buf, CMD_TYPE_AM, cmd, pData);
        }

        //打包AM指令
        public static int PackAMCmd_Short(out byte[] buf, byte cmd, byte bValHigh, byte bValLow = 0)
        {
            byte[] pData = new byte[1 + 2 + 1 + 1 + 2];
            // Example: cmd 0x41 with 0x00, 0x10 gives 55 5A 00 0A 41 00 10, then five zero bytes,
            // then the check bytes 0x51 and 0x51.
            pData[0] = bValHigh;
            pData[1] = bValLow;

            return PackCmd(out buf, CMD_TYPE_AM, cmd, pData);
        }
    }
}
