/*
 * Maps numeric message codes to Chinese or English text. GetErrorMsg picks the language, and each
 * language method records the code in _LastErrTip before it returns the text. Codes without a
 * case, and code 0, give an empty string.
 */
namespace WinCAB58
{
    class ErrorMgr
    {
        /// <summary>
        /// Language used when GetErrorMsg receives LAN_NULL.
        /// </summary>
        public static Language _lan = Language.CHN;
        /// <summary>
        /// Last code passed to either language method, set even when the code has no text.
        /// </summary>
        public static int _LastErrTip = 0;
        //错误码定义
        public const int err_default_null = 0;
        public const int err_invalid_id = 1;
        public const int err_signal_noise = 2;
        public const int err_amplitude_text = 3;
        public const int err_dev_connected = 4;
        public const int err_dev_unconnected = 5;
        public const int err_config_talk_cant_null = 6;

        /// <summary>
        /// 取得错误信息
        /// </summary>
        /// <param name="nErrorCode"></param>
        /// <returns></returns>
        public static string GetErrorMsg(int nErrorCode, Language lan = Language.LAN_NULL)
        {
            // An explicit language overrides the default, and any value other than ENG, CHN
            // included, returns Chinese text. Example: GetErrorMsg(5, Language.ENG) returns "Lower
            // computer is disconnected", while GetErrorMsg(5) with _lan CHN returns the Chinese
            // message for the same code.
            if (lan == Language.LAN_NULL) lan = _lan;
            if (lan == Language.ENG)
                return GetErrorMsg_ENG(nErrorCode);
            else 
            return GetErrorMsg_CHN(nErrorCode);
        }

        /// <summary>
        /// 中文
        /// </summary>
        /// <param name="nErrorCode"></param>
        /// <returns></returns>
        public static string GetErrorMsg_CHN(int nErrorCode)
        {
            // Recorded before the lookup, so an unknown code such as 9 still becomes the last tip
            // while the result stays empty.
            _LastErrTip = nErrorCode;
            string sErrorMsg = "";

            switch (nErrorCode)
            {
                case err_invalid_id:
                    sErrorMsg = "芯片ID错误！";
                    break;
                case err_signal_noise:
                    sErrorMsg = "信号与噪声显示";
                    break;
                case err_amplitude_text:
                    sErrorMsg = "幅值";
                    break;
                case err_dev_connected:
                    sErrorMsg = "下位机已连接";
                    break;
                case err_dev_unconnected:
                    sErrorMsg = "下位机未连接";
                    break;
                case err_config_talk_cant_null:
                    sErrorMsg = "配置文件中的【Talk】配置不可空";
                    break;
                case err_default_null:
                    sErrorMsg = "";
                    break;
            }
            return sErrorMsg;
        }

        public static string GetErrorMsg_ENG(int nErrorCode)
        {
            string sErrorMsg = "";
            _LastErrTip = nErrorCode;
            switch (nErrorCode)
            {
                case err_invalid_id:
                    sErrorMsg = "Chip ID Err.";
                    break;
                case err_signal_noise:
                    sErrorMsg = "Signal and noise display";
                    break;
                case err_amplitude_text:
                    sErrorMsg = "Amplitude";
                    break;
                case err_dev_connected:
                    sErrorMsg = "Lower computer is connected";
                    break;
                case err_dev_unconnected:
                    sErrorMsg = "Lower computer is disconnected";
                    break;
                case err_config_talk_cant_null:
                    sErrorMsg = "Configuration【Talk】Not Null";
                    break;
                case err_default_null:
                    sErrorMsg = "";
                    break;
            }
            return sErrorMsg;
        }
    }
}
