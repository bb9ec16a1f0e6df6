using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WinCAB58;
using WinCAB58.Business;
using WinCAB58.Entity;
using WinCAB58.UnicomMode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinCAB58.Tests
{
    /// <summary>
    /// Runs the program through its own entry point (Program.Main) on a UI thread, with the test
    /// host's config holding the keys that frmCab58_Load reads, and closes message boxes for the test.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
        {
            { "Talk", "cn" }, { "SingleRate", "115200" }, { "Url", "http://127.0.0.1:9058" },
            { "HttpUrl", "http://127.0.0.1:9059" }, { "ShowPower", "true" }, { "ShowSingle", "true" }, { "Later", "" },
        };

        public frmCab58 Form;
        private readonly ManualResetEvent _ended = new ManualResetEvent(false);
        private readonly SynchronizationContext _ui;

        // One UI thread runs each start in turn, as the program has one: Mono's WinForms keeps
        // process-wide state (the synchronization context's target) on the first UI thread.
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> Starts =
            new System.Collections.Concurrent.BlockingCollection<Action>();
        public static readonly Thread UiThread = StartUiThread();

        private static Thread StartUiThread()
        {
            var t = new Thread(() => { foreach (Action a in Starts.GetConsumingEnumerable()) a(); });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
            return t;
        }

        private App(Dictionary<string, string> settings, string[] args)
        {
            WriteConfig(settings);
            // Process-wide state that a second start in the same process would find filled.
            CmdStateMap.DevToOurSerial.Remove("58");
            CmdStateMap.VerToDate.Remove(0x12);
            foreach (string k in new[] { "A5", "95", "C5" }) CmdStateMap.Cmd58.Remove(k);
            CmdStateMap.ResetCmdState();
            ConfigParam.DevID = "";
            ErrorMgr._LastErrTip = 0;

            MethodInfo main = typeof(frmCab58).Assembly.EntryPoint;
            FieldInfo fm = main.DeclaringType.GetField("s_fm");
            fm.SetValue(null, null);
            Starts.Add(() =>
            {
                try { main.Invoke(null, new object[] { args }); }
                finally { _ended.Set(); }
            });
            Wait(() => { Form = (frmCab58)fm.GetValue(null); return Form != null && Form.IsHandleCreated; }, "form created");
            _ui = Ui(() => SynchronizationContext.Current);
        }

        public static App Start(Dictionary<string, string> settings = null, params string[] args)
        {
            var all = new Dictionary<string, string>(Defaults);
            if (settings != null) foreach (var kv in settings) all[kv.Key] = kv.Value;
            return new App(all, args);
        }

        public static void WriteConfig(Dictionary<string, string> settings)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (var kv in settings)
            {
                config.AppSettings.Settings.Remove(kv.Key);
                config.AppSettings.Settings.Add(kv.Key, kv.Value);
            }
            config.Save();
        }

        /// <summary>Reads a saved setting on the UI thread, which is the one that saves them.</summary>
        public string ReadConfig(string key)
        {
            return Ui(() => ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key].Value);
        }

        /// <summary>Waits for frmCab58_Load to run to its end (its timer setup is near the end).</summary>
        public App Loaded()
        {
            Wait(() => Ui(() => Get<System.Windows.Forms.Timer>("timer1").Interval == 1000), "Load to finish");
            return this;
        }

        public T Get<T>(string name)
        {
            return Of<T>(Form, name);
        }

        /// <summary>A field of one of the program's windows (its controls are private).</summary>
        public static T Of<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        /// <summary>Runs without waiting, for a handler that may open a modal box.</summary>
        public void Post(Action a)
        {
            Form.BeginInvoke(a);
        }

        public void Click(string button)
        {
            Post(() => Get<Button>(button).PerformClick());
        }

        /// <summary>Types digits at the end of a box as the keyboard does: each key's down, char and up messages.</summary>
        public void Type(string box, string digits)
        {
            Ui(() =>
            {
                TextBox b = Get<TextBox>(box);
                b.Select(b.TextLength, 0);
                MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                foreach (char c in digits)
                    foreach (int msg in new[] { 0x100, 0x102, 0x101 }) // WM_KEYDOWN, WM_CHAR, WM_KEYUP
                        wndProc.Invoke(b, new object[] { System.Windows.Forms.Message.Create(b.Handle, msg, (IntPtr)c, IntPtr.Zero) });
            });
        }

        /// <summary>Waits for a message box, presses the button named (else closes it) and returns its text.</summary>
        public static string Message(int ms = 8000, string press = null)
        {
            string text = null;
            Wait(() =>
            {
                try
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (fi == null || !f.Visible) continue;
                        text = (string)fi.GetValue(f);
                        foreach (Button b in Of<Button[]>(f, "buttons"))
                            if (b != null && b.Text == press) f.BeginInvoke(new Action(b.PerformClick));
                        if (press == null) f.BeginInvoke(new Action(f.Close));
                        return true;
                    }
                }
                catch (InvalidOperationException) { }
                return false;
            }, "a message box", ms);
            // Waits until the UI thread has left MessageBox.Show, that is, the handler that showed
            // the box has gone on and returned.
            Wait(() => !(bool)Application.OpenForms[0].Invoke(new Func<bool>(() => new System.Diagnostics.StackTrace().ToString().Contains("MessageBox"))), "the handler to return");
            return text;
        }

        /// <summary>What Loger wrote: logs\\yyyyMMdd-HH.log in the working directory under Mono.</summary>
        public static string Log()
        {
            return string.Join("\n", System.IO.Directory.GetFiles(Environment.CurrentDirectory, "logs*.log")
                .Select(f => System.IO.File.ReadAllText(f, System.Text.Encoding.Unicode)));
        }

        /// <summary>How many logged lines hold part.</summary>
        public static int Logged(string part)
        {
            return Log().Split('\n').Count(l => l.Contains(part));
        }

        public static void Wait(Func<bool> cond, string what, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) throw new TimeoutException("waited for " + what);
                Thread.Sleep(20);
            }
        }

        /// <summary>Closes the main window as the user does; true when Program.Main has returned.</summary>
        public bool Exit()
        {
            Post(() => Form.Close());
            return _ended.WaitOne(10000);
        }

        public void Dispose()
        {
            if (_ended.WaitOne(0)) return;
            try
            {
                string s;
                Ui(() => TcpModel.Close(out s));
            }
            catch (Exception) { }
            // A dialog or message box a test left open would keep the main window from closing;
            // the top one is closed first, so that its modal loop ends before the main window closes.
            for (int i = 0; i < 10 && !_ended.WaitOne(0); i++)
            {
                try
                {
                    Post(() => Application.OpenForms.Cast<Form>().Last().Close());
                }
                // Under Mono, a main window closed after a message box in its Load can leave
                // Application.Run looping without a window.
                catch (InvalidOperationException) { _ui.Post(_ => Application.ExitThread(), null); }
                _ended.WaitOne(1000);
            }
        }
    }
}
