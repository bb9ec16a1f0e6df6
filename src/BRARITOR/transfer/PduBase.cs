/*
 * Reassembles framed messages from a byte stream that arrives in chunks of any size. Each frame is
 * a two-byte big-endian header value found in _HeaderList, then a two-byte big-endian length, then
 * that many payload bytes. HandleData joins the bytes kept from the last call with the new chunk
 * and calls FindPdu repeatedly. FindPdu uses FindHeader and the virtual CheckSum to locate and
 * check a frame, and HandleData passes each accepted payload to the virtual HandlePDU. Whatever
 * cannot yet form a frame is stored in _PduBuf and _LastUndealSize, so each call continues from
 * the state the previous call left. A subclass fills _HeaderList and overrides CheckSum and
 * HandlePDU, since the base CheckSum rejects every frame.
 */
using System;
using System.Collections.Generic;

namespace BRARITOR.transfer
{
    public class PduBase
    {
        //调试器类型
        public const int DBG_TYPE_AM = 1;
        public const int DBG_TYPE_RF = 2;

        //
        //命令类型标识
        //
        public const short CMD_TYPE_SHUREN = 0x5555;
        /// <summary>
        /// A header value is the big-endian pair of a frame's first two bytes, so CMD_TYPE_AM
        /// matches the bytes 0x55, 0x5A; a value is recognised only if a subclass has added it to
        /// _HeaderList.
        /// </summary>
        public const short CMD_TYPE_AM = 0x555A;
        public const short CMD_TYPE_RF1 = 0x55A5;
        public const short CMD_TYPE_RF2 = 0x55AA;
        public const short CMD_TYPE_RF3 = 0x55AC;
        public const short CMD_TYPE_DEBUGGER = 0x7F7F;

        //主机指令
        public const short PDU_GET_COUNT_PEOPLE_DATA = 0xA1;        //查询计数器的数据

        //AM调试器命令
        public const short PDU_AM_DB_MAIN_AERIAL = 0x40;
        public const short PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL = 0x41;
        public const short PDU_AM_COUNT_MAIN_AERIAL = 0x42;
        public const short PDU_AM_FREQUENCY_MAIN_AERIAL = 0x43;
        public const short PDU_AM_SLOPE_MAIN_AERIAL = 0x44;
        public const short PDU_AM_DELAY_MAIN_AERIAL = 0x45;
        public const short PDU_AM_TX_MAIN_AERIAL = 0x46;
        public const short PDU_AM_SI_MAIN_AERIAL = 0x47;
        public const short PDU_AM_NR_MAIN_AERIAL = 0x48;
        public const short PDU_AM_WORK_MODE = 0x49;
        public const short PDU_AM_PHASE_REVERSAL = 0x4A; //反相
        public const short PDU_AM_PHASE_MOVE = 0x4B; //移相
        public const short PDU_AM_WORNING_COLOUR = 0x4C;
        public const short PDU_AM_WAVE = 0x4D;
        public const short PDU_AM_WORNING_BUTTON = 0x4E;
        public const short PDU_AM_RESET = 0x4F;
        public const short PDU_AM_DB_AUX_AERIAL = 0x50;
        public const short PDU_AM_THRESHOLD_VALUE_AUX_AERIAL = 0x51;
        public const short PDU_AM_COUNT_AUX_AERIAL = 0x52;
        public const short PDU_AM_FREQUENCY_AUX_AERIAL = 0x53;
        public const short PDU_AM_SLOPE_AUX_AERIAL = 0x54;
        public const short PDU_AM_DELAY_AUX_AERIAL = 0x55;
        public const short PDU_AM_TX_AUX_AERIAL = 0x56;
        public const short PDU_AM_SI_AUX_AERIAL = 0x57;
        public const short PDU_AM_NR_AUX_AERIAL = 0x58;
        public const short PDU_AM_WORNING_SPEED = 0x59;
        public const short PDU_AM_WORNING_TIME = 0x5A;
        public const short PDU_AM_LED_OPEN = 0x5B;
        public const short PDU_AM_WRITE_ID = 0x5C;   //写ID
        public const short PDU_AM_READ_ID = 0x5D;    //读ID
        public const short PDU_AM_GET_VERSION = 0x5E;    //获取固件版本
        public const short PDU_AM_POWER_PRE = 0x5F;    //设置功率值
        public const short PDU_AM_RECV_TIME = 0x60;    //异常接受设置
        public const short PDU_AM_QUERY_CMD = 0xCC;
        public const short PDU_AM_SIGNAL_BAR = 0xBB;
        public const short PDU_AM_POWER_SHOW = 0xDD;
        //RF调试器命令
        public const short PDU_AMS_MS_WARNING = 0xA1;
        public const short PDU_AMS_AUX_WARNING = 0xA2;
        public const short PDU_AMS_MS_SIGNAL_BAR = 0xB1;
        public const short PDU_AMS_MS_NOISE_BAR = 0xB2;
        public const short PDU_AMS_AUX_SIGNAL_BAR = 0xB3;
        public const short PDU_AMS_AUX_NOISE_BAR = 0xB4;

        //4任务通用命令  CMD_TYPE_DEBUGGER
        //请求设备修改时间
        public const short PDU_DBG_CTRL_DEVICE_REQ = 0x0D01;
        public const short PDU_DBG_CTRL_DEVICE_REP = 0x0D02;
        //心跳
        public const short PDU_DBG_HEARTBEAT = 0x0D03;

        /// <summary>
        /// Equals the -1 that GetHeaderType and GetShort return for a position outside the array.
        /// </summary>
        public const short INVALIDE_PDU_TYPE = -1;

        //返回值
        public const int err_ok = 0;
        /// <summary>
        /// These are the codes CheckSum returns and FindPdu stores in nErrCode. HandleData keeps
        /// the tail on err_cant_find_header and steps one byte forward on err_checksum.
        /// </summary>
        public const int err_cant_find_header = 1;
        public const int err_checksum = 2;


        //检查指定的Header是否合法
        private bool IsValidHeader(int nHeader)
        {
            // A linear search of _HeaderList. With an empty list no header is ever valid, so
            // FindHeader finds nothing.
            foreach (int iHeader in _HeaderList)
            {
                if (iHeader == nHeader) return true;
            }
            return false;
        }

        //取得Pdu Header的值
        public static short GetHeaderType(byte[] pData, int pos)
        {
            if (pData.Length < 2) return -1;
            // Returns -1 when pos or pos + 1 falls outside the array.
            if (pos < 0 || pos + 1 >= pData.Length) return -1;

            // Example: bytes 0x55, 0x5A give 0x5500 + 0x5A = 0x555A. A first byte of 0x80 or more
            // gives a negative short.
            short bHeaderHigh = (short)(pData[pos] << 8);
            short bHeaderLow =  pData[pos + 1];

            return (short)(bHeaderHigh + bHeaderLow);
        }

        //取得两个字节 高位在前
        public static short GetShort(byte[] pData, int pos)
        {
            if (pData.Length < 2) return -1;
            if (pos < 0 || pos + 1 >= pData.Length) return -1;
            // Same big-endian read as GetHeaderType. Length bytes 0x00, 0x0B give 11, while a
            // first byte of 0x80 or more gives a negative value, which FindPdu reports as a
            // checksum error.
            short HighVal = (short)(pData[pos] << 8);
            short LowVal = pData[pos + 1];

            return (short)(HighVal + LowVal);
        }

        //重新分配缓冲区
        public void ResizeBuffer(int nNewLen)
        {
            // Only the first _LastUndealSize bytes are kept. nNewLen must be at least
            // _LastUndealSize, or the second BlockCopy throws.
            byte[] pTmpBuf = new byte[_LastUndealSize];
            Buffer.BlockCopy(_PduBuf, 0, pTmpBuf, 0, _LastUndealSize);
            _PduBuf = new byte[nNewLen];
            Buffer.BlockCopy(pTmpBuf, 0, _PduBuf, 0, _LastUndealSize);
        }

        //拷贝到缓冲区
        private void CopyBuffer(byte[] pData)
        {
            // Appends pData after the kept bytes, growing _PduBuf to the exact size needed plus
            // one byte.
            if (_LastUndealSize + pData.Length > _PduBuf.Length) //如果尺寸不够
                ResizeBuffer(_LastUndealSize + pData.Length + 1);

            //复制缓冲区
            Buffer.BlockCopy(pData, 0, _PduBuf, _LastUndealSize, pData.Length); 
            _LastUndealSize += pData.Length;
        }

        //处理数据接收
        public bool HandleData(byte[] pData)
        {
            //第一步先将缓冲区上次未处理的和本次收到的包拼接起来
            //先创建一个空缓冲区，将尾巴和本次包拷贝进去
            byte[] pTotalData = new byte[_LastUndealSize + pData.Length];
            // The work is done on pTotalData, and _PduBuf is overwritten only after the loop, with
            // whatever is left.
            if (_LastUndealSize > 0)
                Buffer.BlockCopy(_PduBuf, 0, pTotalData, 0, _LastUndealSize);

            Buffer.BlockCopy(pData, 0, pTotalData, _LastUndealSize, pData.Length);
            
            int nTotal = pTotalData.Length;//总的未处理字节数
            // Through the loop nPos + nTotal == pTotalData.Length holds, so nTotal is the count of
            // bytes from nPos to the end.
            int nPos = 0;//当前正在处理的为止
            int nErrCode = 0;

            do
            {
                int nHeader = 0;
                int nRelativePos = FindPdu(pTotalData, nPos, ref nHeader, ref nErrCode);//找出Pdu头尾位置 因为可能往前移了
                if (nErrCode == err_ok) //如果可以找到
                {
                    int nPduLen = 0;//pdu实际长度
                    //先获取pdu长度
                    int PduHeaderLen = 4;
                    // nRelativePos is the header's offset from nPos, so the length field sits two
                    // bytes after the header. The payload starts four bytes after the header and
                    // spans nPduLen bytes, which FindPdu has already confirmed are present.
                    nPduLen = GetShort(pTotalData, nPos + nRelativePos + 2);
                    //然后将pdu处理

                    HandlePDU(nHeader, pTotalData, nPos + nRelativePos + PduHeaderLen, nPduLen);
                    
                    //处理完掉一个包 调整处理指针
                    nTotal -= (nPduLen + nRelativePos + PduHeaderLen);
                    // Example: a 15-byte chunk with a header at offset 0 and length 11 moves nPos
                    // by 0 + 11 + 4 = 15 and leaves nTotal at 0, which ends the loop. HandlePDU's
                    // return value does not change this.
                    nPos += nPduLen + nRelativePos + PduHeaderLen;

                }
                else
                {
                    // The scan moves forward only one byte. FindHeader therefore finds and rejects
                    // the same header again until nPos has moved past it, and only then can a
                    // later header be reached.
                    if (nErrCode == err_checksum)//如果是校验错误
                    {
                        nTotal--;
                        nPos++;
                    }
                    else//未找到header 未剩余长度不足
                    {
                        // Without a complete frame the tail is kept for the next call. A tail
                        // that holds no header is halved until it is under 1024 bytes, so a
                        // stream of garbage cannot grow it without bound; a frame still arriving
                        // is kept whole.
                        while (nTotal >= 1024 && FindHeader(pTotalData, nPos, ref nHeader) < 0)

                        {
                            // Example: 3000 bytes with no header drop 1500, then 750, leaving a
                            // 750-byte tail.
                            nPos += nTotal / 2;
                            nTotal -= nTotal / 2;
                        }
                        break;
                    }
                }

            } while (nTotal > 0);

            // The tail is moved to the start of _PduBuf. When nothing is left, _LastUndealSize
            // becomes 0 and the old buffer contents are ignored.
            if (nTotal > 0)
            {
                // The kept tail must fit in _PduBuf, which grows for a long frame.
                if (nTotal > _PduBuf.Length) ResizeBuffer(nTotal);
                Buffer.BlockCopy(pTotalData, nPos, _PduBuf, 0, nTotal);
            }

            _LastUndealSize = nTotal;

            // The result is always true; problems show only as bytes that are dropped or kept.
            return true;
        }

        //查找包头 待重载由子类实现
        public virtual int FindHeader(byte[] lpRecvData, int nPos, ref int nHeader)
        {
            // Returns -2 when fewer than two bytes remain after nPos and -1 when no listed header
            // follows. Otherwise it returns the absolute index of the first listed header and puts
            // its value in nHeader.
            int nLen = lpRecvData.Length - nPos;
            if (lpRecvData == null || nLen < 2) return -2;

            //从nPos到数组末尾的长度
            for (int i = nPos; i < lpRecvData.Length - 1; ++i)
            {
                short Head = GetHeaderType(lpRecvData, i);//获取头类型
                if (IsValidHeader(Head))//这个包头有效
                {
                    nHeader = Head;
                    return i; //返回索引
                }
            }

            return -1;
        }

        //校验数据 待重载由子类实现
        public virtual int CheckSum(int nHeader, byte[] lpRecvData, int nPos, int nPduLen)
        {
            // The base rejects every frame, so HandleData accepts nothing unless a subclass
            // overrides this.
            return err_checksum;
        }

        //取得一个pdu
        private int FindPdu(byte[] lpRecvData, int nPos, ref int nHeader, ref int nErrCode)
        {
            // The err_cant_find_header result makes HandleData keep these bytes as the tail, not
            // drop them.
            if (lpRecvData.Length - nPos < 5) //连包头都收不全 后续直接丢弃
            {
                nErrCode = err_cant_find_header;
                return -1;
            }

            // nIndex is an absolute index; it is made relative to nPos only at the return.
            int nIndex = FindHeader(lpRecvData, nPos, ref nHeader);
            if (nIndex < 0)
            {
                nErrCode = err_cant_find_header;
                return -1;
            }

            int nRemainLength = lpRecvData.Length - nIndex;
            if (nRemainLength <= 2) //头后面一个字节都没有
            {
                nErrCode = err_cant_find_header;
                return -1;
            }

            int nEnd = nIndex + 2;
            int nLen = lpRecvData.Length - nEnd;
            // Together with the guard above, this treats the frame as incomplete unless at least
            // one byte follows the two length bytes. A zero-length payload at the very end of the
            // data therefore waits for more input.
            if (nLen <= 2) //长度不全后面的长度都放不下
            {
                nErrCode = err_cant_find_header;
                return -1;
            }

            int nPduLen = GetShort(lpRecvData, nEnd);
            // A negative value means the length's high byte was 0x80 or more. It is reported as
            // err_checksum, so HandleData moves one byte past nPos.
            if (nPduLen < 0)
            {
                nErrCode = err_checksum;
                return err_checksum;            
            }
            nEnd += 2;

            // An incomplete payload also counts as err_cant_find_header, so the partial frame is
            // kept for the next call.
            if (lpRecvData.Length - nEnd < nPduLen)//剩余长度不足
            {
                nErrCode = err_cant_find_header;
                return -1;
            }

            // The check receives nEnd, the first payload byte, and its result becomes nErrCode.
            // The header offset is returned whether the check passed or not.
            nErrCode = CheckSum(nHeader, lpRecvData, nEnd, nPduLen);

            return nIndex - nPos;
        }

        //处理一个pdu
        public virtual bool HandlePDU(int nHeader, byte[] pData, int nPos, int nPduLen)
        {
            // The base does nothing. nPos is the first payload byte in pData, and nPduLen counts
            // the whole payload, including any trailing check bytes.
            return true;
        }

        public struct PDU_HEADER   //协议包头8个字节
        {
            public short nLen; //数据总长
            public bool bCompress; //是否压缩
            public byte CompressType; //压缩方式
            public bool bEncrpyt; //是否加密
            public byte EncryptType; //加密方式
        }

        //缓冲区数据
        private byte[] _PduBuf = new byte[2048];
        /// <summary>
        /// Counts the valid tail bytes at the start of _PduBuf, which starts at 2048 bytes and
        /// grows when a tail does not fit.
        /// </summary>
        private int _LastUndealSize = 0;
        protected PDU_HEADER _Header;

        //可能检索到的包头
        protected List<int> _HeaderList = new List<int>();

        /// <summary>
        /// _HeaderList starts empty; a subclass constructor adds the headers it accepts, as
        /// AMPduHandler does.
        /// </summary>
        public PduBase()
        {
        }
    }
}
