/*
 * Starts the application: logs each command-line argument, takes the first one, when present, as
 * ConfigParam.DevID, and turns on visual styles. It then runs frmCab58, kept in the static s_fm,
 * as the main form until it closes.
 */
using System;
using System.Windows.Forms;
using WinCAB58.Entity;
using WinCAB58.Business;

namespace WinCAB58
{
    static class Program
    {
        public static frmCab58 s_fm = null;

        //平台传入ID
        public static string SevID = string.Empty;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Loger.Text(null, "进入调试器：");
            foreach (string arg in args)
                Loger.Text(null, "平台参数值：" + arg);
            if (args.Length > 0)
                ConfigParam.DevID = args[0];

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //开始界面
            s_fm = new frmCab58();
            Application.Run(s_fm);
           
        }

    }
}
