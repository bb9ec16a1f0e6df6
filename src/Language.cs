namespace WinCAB58
{
    /// <summary>
    /// 语言组件
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// Value 0, so an unset Language field is LAN_NULL.
        /// </summary>
        LAN_NULL,
        /// <summary>
        /// 中文版
        /// </summary>
        CHN,
        /// <summary>
        /// 英文版
        /// </summary>
        ENG
    }
}
