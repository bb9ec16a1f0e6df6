/*
 * Appends timestamped lines to Unicode-encoded text files. Exceptions and notes go to one file per
 * hour under logs, and SaveLog writes one file per name per day under a chosen folder. All three
 * writers take the same static lock so concurrent calls write one at a time, and each swallows any
 * exception raised while writing.
 */
using System;
using System.Text;
using System.IO;

namespace WinCAB58.Business
{
    public class Loger
    {
        private const string NandPath = @"logs\\";        //Nand - 保存路径
        /// <summary>
        /// Runs once before first use, creating the shared lock and the logs folder; the folder
        /// creation here sits outside any try.
        /// </summary>
        static Loger()
        {
            thisLock = new Object();
            if (!Directory.Exists(NandPath))
            {
                Directory.CreateDirectory(NandPath);
            }
        }

        private static Object thisLock;
        /// <summary>
        /// 写入日志信息，文件名
        /// </summary>
        public static void Text(Exception e)
        {
            lock (thisLock)
            {
                try
                {
                    // One file per hour: a call during hour 14 appends to the file whose name ends
                    // in -14.log.
                    string _FileName = NandPath + System.DateTime.Now.ToString("yyyyMMdd-HH") + ".log";
                    // A null exception writes nothing and opens no file.
                    if (e != null)
                    {
                        using (StreamWriter sw = new StreamWriter(_FileName, true, Encoding.Unicode))
                        {
                            sw.WriteLine(String.Format("{0}:{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), e.ToString() + "==>" + e.Message));
                            sw.Flush();
                            sw.Close();
                        }
                    }
                }
                catch
                { }
            }
        }
        /// <summary>
        /// 写入日志信息，文件名
        /// </summary>
        public static void Text(Exception e, string note)
        {
            lock (thisLock)
            {
                try
                {
                    string _FileName = NandPath + System.DateTime.Now.ToString("yyyyMMdd-HH") + ".log";
                    using (StreamWriter sw = new StreamWriter(_FileName, true, Encoding.Unicode))
                    {
                        // Includes milliseconds; with a null exception only the note is written.
                        if (e != null)
                            sw.WriteLine(String.Format("{0}:{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"), note + "\r\n" + e.ToString() + "==>" + e.Message));
                        else
                            sw.WriteLine(String.Format("{0}:{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"), note));

                        sw.Flush();
                        sw.Close();
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The NandPath parameter hides the class constant, so notes default to a TXT folder that
        /// is created on demand.
        /// </summary>
        public static void SaveLog(string note, string FileName, string NandPath = @"TXT\\")
        {
            lock (thisLock)
            { 
                try
                {
                    if (!Directory.Exists(NandPath))
                    {
                        Directory.CreateDirectory(NandPath);
                    }
                    // The date follows FileName with no separator, so FileName Run gives Run plus
                    // eight date digits and .Txt.
                    string _FileName = NandPath  + FileName + System.DateTime.Now.ToString("yyyyMMdd") + ".Txt";
                    using (StreamWriter sw = new StreamWriter(_FileName, true, Encoding.Unicode))
                    {
                        sw.WriteLine(String.Format("{0}:{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), note));
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception )
                { }
            }
        }

    }
}
