/*
 * Turns a status code and its text into one log line prefixed 消息：, passing null as Loger.Text's
 * first argument.
 */
using WinCAB58.Business;

namespace WinCAB58.util
{
    /// <summary>
    /// 上报设备状态消息；没有接收方，消息码与内容写入日志
    /// </summary>
    public class MessageSender
    {
        public static void SendMsg(int code, string text)
        {
            Loger.Text(null, "消息：" + code + " " + text);
        }
    }
}
