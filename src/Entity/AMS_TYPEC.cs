/*
 * Gives the AM debugging commands and the debugger heartbeat enum names whose numbers are the
 * PduBase command codes, so casting a member to its underlying type yields that code. It also
 * declares two plain enums, for the launch switch and the frequency range, that are numbered from
 * zero in declaration order.
 */
using BRARITOR.transfer;

namespace WinCAB58.Entity
{
    /// <summary>
    /// AM 调试命令类型，取自 PduBase 的命令定义
    /// </summary>
    public enum AMS_TYPEC
    {
        /// <summary>
        /// Members ending in 1 take the main aerial's codes. The matching members ending in 2, from
        /// AMS_TYPEC_DB2 on, take the auxiliary aerial's codes.
        /// </summary>
        AMS_TYPEC_DB1 = PduBase.PDU_AM_DB_MAIN_AERIAL,
        AMS_TYPEC_THRESHOLD1 = PduBase.PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL,
        AMS_TYPEC_COUNT1 = PduBase.PDU_AM_COUNT_MAIN_AERIAL,
        AMS_TYPEC_FREQUENCY1 = PduBase.PDU_AM_FREQUENCY_MAIN_AERIAL,
        AMS_TYPEC_SLOPE1 = PduBase.PDU_AM_SLOPE_MAIN_AERIAL,
        AMS_TYPEC_DELAY1 = PduBase.PDU_AM_DELAY_MAIN_AERIAL,
        AMS_TYPEC_TX1 = PduBase.PDU_AM_TX_MAIN_AERIAL,
        AMS_TYPEC_NR1 = PduBase.PDU_AM_NR_MAIN_AERIAL,
        AMS_TYPEC_DB2 = PduBase.PDU_AM_DB_AUX_AERIAL,
        AMS_TYPEC_THRESHOLD2 = PduBase.PDU_AM_THRESHOLD_VALUE_AUX_AERIAL,
        AMS_TYPEC_COUNT2 = PduBase.PDU_AM_COUNT_AUX_AERIAL,
        AMS_TYPEC_FREQUENCY2 = PduBase.PDU_AM_FREQUENCY_AUX_AERIAL,
        AMS_TYPEC_SLOPE2 = PduBase.PDU_AM_SLOPE_AUX_AERIAL,
        AMS_TYPEC_DELAY2 = PduBase.PDU_AM_DELAY_AUX_AERIAL,
        AMS_TYPEC_TX2 = PduBase.PDU_AM_TX_AUX_AERIAL,
        AMS_TYPEC_NR2 = PduBase.PDU_AM_NR_AUX_AERIAL,
        AMS_TYPEC_WORKMOD = PduBase.PDU_AM_WORK_MODE,
        AMS_TYPEC_PHASE_REVERSAL = PduBase.PDU_AM_PHASE_REVERSAL,
        AMS_TYPEC_STXW = PduBase.PDU_AM_PHASE_MOVE,
        AMS_TYPEC_WARNING_COLOR = PduBase.PDU_AM_WORNING_COLOUR,
        AMS_TYPEC_STOP_COIL_ELECTRIC = PduBase.PDU_AM_WAVE,
        AMS_TYPEC_DEFAULT = PduBase.PDU_AM_RESET,
        AMS_TYPEC_WARNING_TYPE = PduBase.PDU_AM_WORNING_SPEED,
        AMS_TYPEC_WARNING_TIME = PduBase.PDU_AM_WORNING_TIME,
        AMS_TYPEC_NORMAL_COLOR = PduBase.PDU_AM_LED_OPEN,
        /// <summary>
        /// AMS_TYPEC_HARDWARE and AMS_TYPEC_FIRMWARE share one code, so they compare equal and a
        /// cast from that number cannot tell them apart.
        /// </summary>
        AMS_TYPEC_HARDWARE = PduBase.PDU_AM_GET_VERSION,
        AMS_TYPEC_FIRMWARE = PduBase.PDU_AM_GET_VERSION,
        AMS_TYPEC_RECE_TIME = PduBase.PDU_AM_RECV_TIME,
        AMS_TYPEC_COIL_ELECTRIC = PduBase.PDU_AM_POWER_SHOW,
    }

    /// <summary>
    /// 发射方向（发射开关 A/B/C/D/关闭）
    /// </summary>
    public enum ELaunchDirection
    {
        /// <summary>
        /// No values are given, so ldA is 0 up to ldClose at 4, and reordering the members changes
        /// their numbers.
        /// </summary>
        ldA,
        ldB,
        ldC,
        ldD,
        ldClose
    }

    /// <summary>
    /// 频率范围（宽/中/窄）
    /// </summary>
    public enum EFrequencyRange
    {
        frWide,
        frMid,
        frNarrow
    }

    /// <summary>
    /// 调试器会话消息
    /// </summary>
    public enum SessionMesg
    {
        /// <summary>
        /// The single member takes the heartbeat code, so a heartbeat value cast to this enum has a
        /// name.
        /// </summary>
        PDU_DBG_HEARTBEAT = PduBase.PDU_DBG_HEARTBEAT
    }
}
