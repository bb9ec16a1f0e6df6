/*
 * Names four device control states: success, failed, offline and online.
 */
namespace WinCAB58.Entity
{
    /// <summary>
    /// 设备控制状态
    /// </summary>
    public enum DevCtrlState
    {
        dcs_success,
        dcs_failed,
        dcs_offline,
        dcs_online,
    }
}
