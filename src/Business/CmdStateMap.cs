/*
 * Keeps process-wide static tables for a request/reply exchange. CmdAM records whether each
 * command code has been answered, and Cmd58 maps two-character keys to frames stored as
 * space-separated hex text. The remaining dictionaries hold version and serial lookups.
 * ResetCmdState sets every CmdAM value to 0, a value of 1 marks a received reply, and
 * IsCmdComplete counts the 1s to decide whether every command has been answered. The initializer
 * stores command codes as CmdAM values rather than 0 or 1, so the 0/1 scheme only holds after
 * ResetCmdState has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARITOR.transfer;

namespace WinCAB58.Business
{
    /// <summary>
    /// CmdAM's initializer calls Add for each pair, so a key repeated among the local 0x40–0x48
    /// constants and the PduBase constants would throw when the type is first used.
    /// </summary>
    public class CmdStateMap
    {
        /// <summary>
        /// 各主备天线地形、波道系数
        /// </summary>
        public const short PDU_AM_DB_MAIN_AERIAL = 0x40;

        /// <summary>
        /// 各阈值、功境比、南境比、调幅度
        /// </summary>
        public const short PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL = 0x41;
        /// <summary>
        /// 查询每个频率的天线调配点数量
        /// </summary>
        public const short PDU_AM_COUNT_MAIN_AERIAL = 0x42;
        /// <summary>
        /// 各频率的主备天线调配点
        /// </summary>
        public const short PDU_AM_FREQUENCY_MAIN_AERIAL = 0x43;
        /// <summary>
        /// 查询锯齿波相关参数
        /// </summary>
        public const short PDU_AM_SLOPE_MAIN_AERIAL = 0x44;
        /// <summary>
        /// 查询延时时间和锯齿波相关参数
        /// </summary>
        public const short PDU_AM_DELAY_MAIN_AERIAL = 0x45;
        /// <summary>
        /// 各频率的主备天线发射场强
        /// </summary>
        public const short PDU_AM_TX_MAIN_AERIAL = 0x46;
        /// <summary>
        /// 干扰电平配置
        /// </summary>
        public const short PDU_AM_SI_MAIN_AERIAL = 0x47;

        /// <summary>
        /// 查询噪音电平
        /// </summary>
        public const short PDU_AM_NR_MAIN_AERIAL = 0x48;


        /// <summary>
        /// Walks every CmdAM entry and counts values equal to 1 into nIndex, while nCount is the
        /// total entry count. The result is true only when the two match, so an empty map also
        /// returns true.
        /// </summary>
        public static bool IsCmdComplete(out int nIndex, out int nCount)
        {
            nIndex = 0;
            nCount = CmdAM.Count;
            // Cleared after the first unanswered key, so only that one key is logged per call.
            bool fNotFind = true;
            foreach (var kv in CmdAM)
            {
                if (kv.Value != 1)
                {
                    if (fNotFind)
                    {
                        Console.WriteLine("check IsCmdComplete {0:X} can't find! \r\n", kv.Key);
                        fNotFind = false;
                    }
                }
                else
                    nIndex++;
            }
            // Written on every call, whatever the result.
            Console.WriteLine("check IsCmdComplete true! \r\n");
            // With only the 22 initial entries and one still 0, nIndex is 21 against nCount 22, so
            // the result is false.
            return nIndex == nCount;
        }
        public static bool ResetCmdState()
        {
            // Keys are copied to an array first so values are written without enumerating the
            // dictionary at the same time.
            int[] keys = CmdAM.Keys.ToArray();
            for (int nindex = 0; nindex < keys.Length; nindex++)
            {
                int key = keys[nindex];
                // 0 means no reply yet; IsCmdComplete counts only 1.
                CmdAM[key] = 0;
            }

            // There is no failure path; the result is always true.
            return true;
        }

        /// <summary>
        /// 命令状态
        /// Key：发送命令，Value：应答命令
        /// Value=0：表示未收到回复
        /// Value=1：表示已经收到回复
        /// </summary>
        public static Dictionary<int, int> CmdAM = new Dictionary<int, int>
        {
            //调幅
            {PDU_AM_DB_MAIN_AERIAL,PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL},
            {PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL,PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL},
            {PDU_AM_COUNT_MAIN_AERIAL,PDU_AM_COUNT_MAIN_AERIAL},
            {PDU_AM_FREQUENCY_MAIN_AERIAL,PDU_AM_FREQUENCY_MAIN_AERIAL},
            {PDU_AM_SLOPE_MAIN_AERIAL,PDU_AM_SLOPE_MAIN_AERIAL},
            {PDU_AM_DELAY_MAIN_AERIAL,PDU_AM_DELAY_MAIN_AERIAL},
            {PDU_AM_TX_MAIN_AERIAL,PDU_AM_TX_MAIN_AERIAL},
            {PDU_AM_SI_MAIN_AERIAL,PDU_AM_SI_MAIN_AERIAL},
            {PDU_AM_NR_MAIN_AERIAL,PDU_AM_NR_MAIN_AERIAL},

            //调相
            {PduBase.PDU_AM_DB_AUX_AERIAL,PduBase.PDU_AM_DB_AUX_AERIAL},
            {PduBase.PDU_AM_THRESHOLD_VALUE_AUX_AERIAL,PduBase.PDU_AM_THRESHOLD_VALUE_AUX_AERIAL},
            {PduBase.PDU_AM_COUNT_AUX_AERIAL,PduBase.PDU_AM_COUNT_AUX_AERIAL},
            {PduBase.PDU_AM_FREQUENCY_AUX_AERIAL,PduBase.PDU_AM_FREQUENCY_AUX_AERIAL},
            {PduBase.PDU_AM_SLOPE_AUX_AERIAL,PduBase.PDU_AM_SLOPE_AUX_AERIAL},
            {PduBase.PDU_AM_DELAY_AUX_AERIAL,PduBase.PDU_AM_DELAY_AUX_AERIAL},
            {PduBase.PDU_AM_TX_AUX_AERIAL,PduBase.PDU_AM_TX_AUX_AERIAL},
            {PduBase.PDU_AM_SI_AUX_AERIAL,PduBase.PDU_AM_SI_AUX_AERIAL},
            {PduBase.PDU_AM_NR_AUX_AERIAL,PduBase.PDU_AM_NR_AUX_AERIAL},

            //调频
            {PduBase.PDU_AM_WORK_MODE,PduBase.PDU_AM_WORK_MODE},
            {PduBase.PDU_AM_PHASE_REVERSAL,PduBase.PDU_AM_PHASE_REVERSAL},
            {PduBase.PDU_AM_PHASE_MOVE,PduBase.PDU_AM_PHASE_MOVE},
            {PduBase.PDU_AM_WORNING_COLOUR,PduBase.PDU_AM_WORNING_COLOUR},
        };

        //定义3个字典对象 ，一个用来存储命令，一个用来记录命令是否成功，一个用来记录每条命令的应答信息
        public static Dictionary<string, string> Cmd58 = new Dictionary<string, string>()
        {
            //查询发控板软件版本
            {"94","55 5A 94 00 03 F8 46"},
            {"A4","55 5A A4 00 00 F9 45"},
            {"B4","55 5A B4 00 14 FA 44"},
            {"C4","55 5A C4 00 04 FB 43"},
            //设置发动机开关机
            {"04","55 5A 04 00 03 EF 4F"},
            {"05","55 5A 05 00 03 FF 5F"},
            //设置锯齿波产生器开关机
            {"14","55 5A 14 00 0A F0 4E"},
            {"15","55 5A 15 00 0A 00 5E"},
            //设置激励源开关机
            {"24","55 5A 24 00 05 F1 4D"},
            {"25","55 5A 25 00 05 01 5D"},
            //查询设备状态
            {"44","55 5A 44 00 0C F3 4B"},
            //切换到本机配置
            {"45","55 5A 45 00 05 03 5B"},
            //故障重启
            {"84","55 5A 84 00 0C F7 47"},
            {"85","55 5A 85 00 0C 07 57"},
            //设置扫频
            {"54","55 5A 54 00 04 F4 4A"},//发送延时参数设置指令
            {"55","55 5A 55 00 01 04 5A"},//发送天线调谐指令
            //调相
            {"34","55 5A 34 00 02 F2 4C"},//发送延时参数设置指令
            {"35","55 5A 35 00 01 02 5C"},//发送天线调谐指令
            //发射机工作状态
            {"64","55 5A 64 00 02 F5 49"},
            {"65","55 5A 65 00 02 05 59"},
        };

        /// <summary>
        /// Starts empty, as do VerToDate, DevToDeskSerial and DevToOurSerial below; VerID holds
        /// only the 0x10 entry.
        /// </summary>
        public static Dictionary<string, byte[]> RECmd58 = new Dictionary<string, byte[]>()
        {

        };

        /// <summary>
        /// 版本信息（调频）
        /// </summary>
        public static Dictionary<int, string> VerID = new Dictionary<int, string>()
        {
            {0x10  , "V1.0" },
        };
        //版本--日期
        public static Dictionary<int, string> VerToDate = new Dictionary<int, string>()
        {
        };
        //桌面--机关

        public static Dictionary<int, string> DevToDeskSerial = new Dictionary<int, string>()
        {

        };
        //机关--厂家

        public static Dictionary<string, int> DevToOurSerial = new Dictionary<string, int>()
        {
        };
    }

}
