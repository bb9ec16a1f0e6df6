/*
 * Lets a byte array call ABase.ToHexString as an extension method, passing the array and start
 * position on unchanged.
 */
using WinCAB58.SingleProtocol;

namespace WinCAB58.util
{
    /// <summary>
    /// byte[] 扩展方法
    /// </summary>
    public static class ByteExtension
    {
        public static string ToHexString(this byte[] bytes, int pos)
        {
            return ABase.ToHexString(bytes, pos);
        }
    }
}
