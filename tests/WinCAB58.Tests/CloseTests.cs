/*
 * Checks end to end against the board script that the log keeps the hex of the frames sent. It
 * also checks that closing the main window stops the reader thread and timer, drops the serial
 * object and sends nothing more over the serial link.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinCAB58.Tests
{
    public class CloseTests
    {
        [Fact]
        public void LogsHoldTheCommandsSent()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                app.Ui(() => app.Get<TextBox>("txtLmd").Text = "2");
                app.Click("btnLmd");
                board.WaitFor("<- tcp 555A 40 02");
                string log = App.Log();
                // This is the debugger frame packed from board ID 202612010058: year 2026 as 07
                // EA, then 12, 1, and 58 as 00 3A.
                Assert.Contains("7F 7F 00 0B 0D 01 01 07 EA 0C 01 00 3A", log);
                Assert.Contains("55 5A 00 0A 40 02 00 00 00 00 00 00 42 42", log);
            }
        }

        [Fact]
        public void CloseStopsTimersAndReaderAndFreesThePort()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en")))
            {
                app.Loaded().Ui(() => app.Get<ComboBox>("cmb_Serial").SelectedItem = board.Tty);
                app.Click("btn_Conn");
                board.WaitFor("<- tty 555A CC");
                Thread reader = app.Ui(() => app.Get<Thread>("AutoState_Thread"));
                Assert.True(reader.IsAlive);

                Assert.True(app.Exit());
                Assert.False(reader.IsAlive);
                Assert.False(app.Get<System.Windows.Forms.Timer>("timer1").Enabled);
                Assert.Null(app.Get<SingSerial>("Serial"));
                // Counts the serial frames the board has received, then waits 1.5 s. An unchanged
                // count shows that no timer or thread still sends after closing.
                int sent = board.Count("<- tty");
                Thread.Sleep(1500);
                Assert.Equal(sent, board.Count("<- tty"));
            }
        }
    }
}
