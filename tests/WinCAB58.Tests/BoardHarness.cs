/*
 * Runs the Python board script as a child process and reads the TCP port and serial device it
 * chose from its first printed line. A background thread then collects every later output line.
 * Tests point the app at that port with Config, drive the script through its standard input with
 * Send, and check traffic by searching the collected lines with Count, Last and WaitFor. The line
 * list is shared between the reader thread and the test threads, so every access locks it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace WinCAB58.Tests
{
    /// <summary>
    /// Starts the board stand-in (stubs/board.py) on a free port and a free /dev/ttyUSB* link, and
    /// keeps the lines it prints: one for each frame it gets (&lt;-) and sends (-&gt;).
    /// </summary>
    public sealed class Board : IDisposable
    {
        public const string Id = "202612010058";
        public readonly int Port;
        public readonly string Tty;
        private readonly Process _p;
        private readonly List<string> _lines = new List<string>();

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);

        public Board()
        {
            // Walks up parent folders from the test binaries until one of them holds
            // stubs/board.py.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "board.py"))) dir = Path.GetDirectoryName(dir);
            var psi = new ProcessStartInfo("python3", "-u \"" + Path.Combine(dir, "stubs", "board.py") + "\" --port 0 --id " + Id)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            _p = Process.Start(psi);
            // board ID listening on 127.0.0.1:PORT, serial on TTY
            string[] first = (_p.StandardOutput.ReadLine() ?? "").Split(' ');
            Port = int.Parse(first[4].Split(':')[1].TrimEnd(','));
            Tty = first[7];
            // Reads until the script's output closes; without this thread, later frame lines would
            // never reach _lines.
            new Thread(() =>
            {
                string line;
                while ((line = _p.StandardOutput.ReadLine()) != null)
                    lock (_lines) _lines.Add(line);
            }) { IsBackground = true }.Start();
        }

        public Dictionary<string, string> Config(string talk = "cn")
        {
            return new Dictionary<string, string> { { "Url", "http://127.0.0.1:" + Port }, { "Talk", talk } };
        }

        public void Send(string command)
        {
            _p.StandardInput.WriteLine(command);
            _p.StandardInput.Flush();
        }

        public int Count(string part)
        {
            lock (_lines) return _lines.Count(l => l.Contains(part));
        }

        /// <summary>The data bytes of the last frame line that holds part.</summary>
        public byte[] Last(string part)
        {
            string line;
            lock (_lines) line = _lines.Last(l => l.Contains(part));
            // Parses the hex words after part. For example, with part "-> tcp 555A B1 " and a line
            // ending in "2C 01", the result is {0x2C, 0x01}.
            return line.Substring(line.IndexOf(part) + part.Length).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        public void WaitFor(string part, int times = 1, int ms = 8000)
        {
            try
            {
                App.Wait(() => Count(part) >= times, "the board to print " + part, ms);
            }
            catch (TimeoutException e)
            {
                // On timeout, the message includes everything the script printed, which shows
                // which frame never arrived.
                lock (_lines) throw new TimeoutException(e.Message + "; it printed:\n" + string.Join("\n", _lines));
            }
        }

        public void Dispose()
        {
            // Signal 15 is SIGTERM, and WaitForExit then allows up to five seconds for the script
            // to end.
            kill(_p.Id, 15);
            _p.WaitForExit(5000);
        }
    }
}
