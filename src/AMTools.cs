using System;

namespace WinCAB58
{
    /// <summary>
    /// 几个重要的方法
    /// </summary>
    public class AMTools
    {

        public static bool ParseID2short(string strID, ref short uYear, ref byte bMon, ref byte bDay, ref short uNum)
        {
            if (strID.Length != 12)
                return false;
            string str1 = strID.Substring(0, 4);
            Int16.TryParse(str1, out uYear);
            string str2 = strID.Substring(4, 2);
            byte.TryParse(str2, out bMon);
            string str3 = strID.Substring(6, 2);
            byte.TryParse(str3, out bDay);
            string str4 = strID.Substring(8, 4);
            Int16.TryParse(str4, out uNum);
            if (uYear == 0 || bMon == 0 || bDay == 0) return false;
            return true;
        }
    }
}
