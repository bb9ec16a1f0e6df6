/*
 * Drives the form against a simulated board over TCP and checks two things: the frames in the
 * board's log and the form's controls, which are read on the UI thread. In the log, "<- tcp" marks
 * a frame the board got from the app and "-> tcp" marks one the board sent. Connected is the
 * shared first step for these tests and for SettingsTests: it clicks Connect and returns once the
 * read-all has ended. Tests also check TcpModel's static NetClient, and one reads its private
 * DatagramReceived event by reflection. The app starts either with a chip ID, which selects
 * network mode, or with the ID typed in by hand.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using WinCAB58.UnicomMode;
using Xunit;

namespace WinCAB58.Tests
{
    public class NetworkTests
    {
        /// <summary>Connects and waits for the read-all to end, up to its last send (the coil stream).</summary>
        internal static void Connected(App app, Board board)
        {
            // Counting before the click makes the last wait need a new coil-stream frame, not one
            // left from an earlier connection in the same test, as when
            // DisconnectAndConnectAgainHandlesEachFrameOnce connects twice.
            int streams = board.Count("<- tcp 555A DD 01");
            app.Click("btn_Conn");
            // groupBox4 is enabled only once the read-all has ended, so this waits up to 10 s for
            // that.
            App.Wait(() => app.Ui(() => app.Form.groupBox4.Enabled), "the read-all to finish", 10000);
            board.WaitFor("<- tcp 555A DD 01", streams + 1);
        }

        [Fact]
        public void ConnectSendsChipIdAndAnswersHeartbeat()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en"), Board.Id))
            {
                // The chip ID passed to App.Start is already in place, so one click sends the
                // chip-ID frame awaited next.
                app.Click("btn_Conn");
                // 2026-12-01 number 58: 0x01, year 0x07EA, month, day, number 0x003A
                board.WaitFor("<- tcp 7F7F 0D01 01 07 EA 0C 01 00 3A");
                App.Wait(() => app.Ui(() => app.Form.labelConState.Text) == "Lower computer is connected", "connected");
                Assert.Equal("DisConn", app.Ui(() => app.Get<Button>("btn_Conn").Text));
                // The board's "heartbeat" command makes it send a heartbeat, and the test passes
                // only if the app answers with the 0D03 frame.
                board.Send("heartbeat");
                board.WaitFor("<- tcp 7F7F 0D03 00 00");
            }
        }

        [Fact]
        public void ReadAllFillsEverySetting()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                // Loaded is awaited first so the height is taken before connecting, as the
                // baseline the filled-in form must grow past.
                int height = app.Loaded().Ui(() => app.Form.Height);
                Connected(app, board);
                // The checks wait for this frame, which follows the coil stream, so every field
                // has been filled before they read it.
                board.WaitFor("<- tcp 555A BB 01");
                app.Ui(() =>
                {
                    // The progress label shows all 22 steps of the read-all done.
                    Assert.Equal("22/22", app.Get<Label>("labelBar").Text);
                    Assert.True(app.Form.Height > height, "height " + height + " -> " + app.Form.Height);
                    Assert.Equal("4", app.Get<TextBox>("txtLmd").Text);
                    Assert.Equal("30", app.Get<TextBox>("textKgr").Text);
                    Assert.Equal("5", app.Get<TextBox>("textMz").Text);
                    Assert.Equal("10", app.Get<TextBox>("textQxd").Text);
                    Assert.Equal("5", app.Get<TextBox>("textJsYc").Text);
                    Assert.Equal("12", app.Get<TextBox>("txt_ZsYz").Text);
                    Assert.Equal("50", app.Get<TextBox>("txt_StXw").Text);
                    Assert.True(app.Get<RadioButton>("radPk").Checked, "radPk");
                    Assert.True(app.Get<RadioButton>("radFs_A").Checked, "radFs_A");
                    Assert.True(app.Get<RadioButton>("radFou").Checked, "radFou");
                    Assert.True(app.Get<RadioButton>("radlong").Checked, "radlong");
                    Assert.Equal("TC1_TC2", app.Get<ComboBox>("cmb_WorkModel").Text);
                    Assert.Equal("红", app.Get<ComboBox>("cmb_BjYs").Text);
                    Assert.Equal("快", app.Get<ComboBox>("comboBox1").Text);
                    Assert.Equal("2.5s", app.Get<ComboBox>("comboBox2").Text);
                    Assert.Equal("蓝", app.Get<ComboBox>("CobClYs").Text);
                    Assert.Equal("2.3", app.Get<Label>("lab_VerID").Text);
                });
            }
        }

        [Fact]
        public void ChipIdTypedAfterAMalformedOneIsTaken()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en")))
            {
                // No chip ID is given at start, so the network radio is picked and the ID typed in
                // by hand.
                app.Ui(() => app.Get<RadioButton>("radNet").Checked = true);
                // Only the first 10 characters of the ID go in, which gives a malformed ID.
                app.Type("txt_DevID", Board.Id.Substring(0, 10));
                app.Click("btn_Conn");
                Assert.Equal("Chip ID Err.", App.Message());
                // The malformed ID is rejected before any socket opens: the board got nothing and
                // NetClient stays null.
                Assert.Equal(0, board.Count("<- tcp"));
                Assert.Null(TcpModel.NetClient);
                // Typing the remaining characters completes the ID in the box, so the second click
                // sends the full chip-ID frame.
                app.Type("txt_DevID", Board.Id.Substring(10));
                app.Click("btn_Conn");
                board.WaitFor("<- tcp 7F7F 0D01 01 07 EA 0C 01 00 3A");
                App.Wait(() => app.Ui(() => app.Form.labelConState.Text) == "Lower computer is connected", "connected");
            }
        }

        [Fact]
        public void OtherChipIdIsOfflineAndTheLinkIsClosed()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en"), "202601010001"))
            {
                app.Click("btn_Conn");
                // The board rejects an ID it does not know with a 0D02 02 frame, and the app must
                // then close the link on its own.
                board.WaitFor("-> tcp 7F7F 0D02 02");
                App.Wait(() => app.Ui(() => app.Get<Button>("btn_Conn").Text) == "Connect", "the link to close");
                Assert.Equal("Lower computer is disconnected", app.Ui(() => app.Form.labelConState.Text));
                Assert.Null(TcpModel.NetClient);
            }
        }

        [Fact]
        public void FailedSendsAreReportedAndTheirErrorsCaught()
        {
            // TcpModel is called directly here, with no form.
            string s;
            // A relay address that cannot be parsed: nothing is sent.
            Assert.False(TcpModel.Client("127.0.0.1:9058", Board.Id, new byte[] { 0x55, 0x5A }, out s));
            // A write on a connection that can no longer send fails as it ends, on the pool thread.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            var client = new TcpClient();
            client.Connect(IPAddress.Loopback, ((IPEndPoint)server.LocalEndpoint).Port);
            // Shutting down the send side first makes the pending BeginWrite fail when its
            // callback ends it.
            client.Client.Shutdown(SocketShutdown.Send);
            IAsyncResult ar = client.GetStream().BeginWrite(new byte[] { 0x55 }, 0, 1, null, client);
            // The private write callback is invoked directly with the failed IAsyncResult. An
            // exception escaping it would come out of Invoke and fail the test, so passing means
            // the callback catches its own error.
            typeof(TcpModel).GetMethod("HandleDatagramWritten", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { ar });
            client.Close();
            server.Stop();
        }

        [Fact]
        public void DroppedLinkStopsPollingAndBlanksTheSettings()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                Connected(app, board);
                // The board's "drop" command closes the connection from its side.
                board.Send("drop");
                App.Wait(() => app.Ui(() => !app.Form.groupBox4.Enabled), "the settings to lock");
                app.Ui(() =>
                {
                    Assert.Equal("", app.Get<TextBox>("txtLmd").Text);
                    // Polling timer2 must be stopped once the link is gone.
                    Assert.False(app.Get<Timer>("timer2").Enabled);
                });
                Assert.Null(TcpModel.NetClient);
            }
        }

        [Fact]
        public void DisconnectAndConnectAgainHandlesEachFrameOnce()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                Connected(app, board);
                // The second click on the same button disconnects.
                app.Click("btn_Conn");
                App.Wait(() => app.Ui(() => !app.Form.groupBox4.Enabled), "the disconnect");
                Connected(app, board);
                // Two chip-ID frames in all, one for each connect.
                board.WaitFor("<- tcp 7F7F 0D01", 2);
                // A single handler on the private static DatagramReceived event after reconnecting
                // means connecting again added no second subscription, so each incoming frame is
                // handled once.
                var received = (Delegate)typeof(TcpModel).GetField("DatagramReceived", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                Assert.Single(received.GetInvocationList());
                // Config() with no language gives the Chinese texts, so the state label is
                // compared in Chinese.
                Assert.Equal("下位机已连接", app.Ui(() => app.Form.labelConState.Text));
            }
        }
    }
}
