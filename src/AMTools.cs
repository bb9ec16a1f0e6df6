/*
 * Splits a 12-character ID into year, month, day and number fields, written to the caller's ref
 * variables.
 */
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
            Int16.TryParse(strID.Substring(0, 4), out uYear);
            byte.TryParse(strID.Substring(4, 2), out bMon);
            byte.TryParse(strID.Substring(6, 2), out bDay);
            Int16.TryParse(strID.Substring(8, 4), out uNum);
            // A failed TryParse writes 0, so a bad year, month or day fails here, while a bad
            // number passes as 0.
            if (uYear == 0 || bMon == 0 || bDay == 0) return false;
            return true;
        }
    }
}
