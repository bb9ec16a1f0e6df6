/*
 * Drives the alarm-test dialog and the waveform chart through real clicks against the board
 * script, and separately checks how ShowChart assembles frames. Open clicks a main-window button
 * without waiting, then polls the form's field until the dialog exists and is visible. On posts
 * actions to a dialog's own thread, because clicks that end in a message box would otherwise block
 * the test. Package builds a waveform package from its index, so that every sample value can be
 * predicted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinCAB58.Chart;
using Xunit;
using ZedGraph;

namespace WinCAB58.Tests
{
    public class DialogTests
    {
        private static T Open<T>(App app, string button, string field) where T : Form
        {
            T dialog = null;
            app.Click(button);
            App.Wait(() => (dialog = app.Ui(() => app.Get<T>(field))) != null && dialog.Visible, field + " to open");
            return dialog;
        }

        private static void On(Form dialog, Action a)
        {
            dialog.BeginInvoke(a);
        }

        [Fact]
        public void AlarmTestSuccessAndFailedWhenTheBoardIsSilent()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en"), Board.Id))
            {
                NetworkTests.Connected(app, board);
                frmAlter alter = Open<frmAlter>(app, "btn_BjTest", "alter");
                // The board answers within the send's pause.
                On(alter, () => App.Of<Button>(alter, "button_Alter1").PerformClick());
                board.WaitFor("<- tcp 555A 4E 01");
                Assert.Equal("MasterLED Success！", App.Message());

                board.Send("silent");
                board.WaitFor("silent");
                // An answer that the receive path hands on while the send is still pausing (the UI
                // thread asleep after SendAlter has disabled the buttons).
                byte[] answer;
                // Builds the 0x4E reply with value 2, the answer that the buzzer test waits for.
                WinCAB58.UnicomMode.AMPduHandler.PackAMCmd_Short(out answer, 0x4E, 2);
                new System.Threading.Thread(() =>
                {
                    // Waits until SendAlter has disabled the buttons and the UI thread is asleep,
                    // then hands the reply to the shared handler. The answer therefore lands
                    // during the send's pause, not after it.
                    System.Threading.SpinWait.SpinUntil(() => !App.Of<Button>(alter, "button_Alter2").Enabled, 8000);
                    System.Threading.SpinWait.SpinUntil(() => (App.UiThread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0, 2000);
                    frmCab58._Handler.HandleData(answer);
                }).Start();
                On(alter, () => App.Of<Button>(alter, "button_Alter2").PerformClick());
                board.WaitFor("<- tcp 555A 4E 02");
                Assert.Equal("MasterBuzzer Success！", App.Message());

                On(alter, () => App.Of<Button>(alter, "button_Alter3").PerformClick());
                board.WaitFor("<- tcp 555A 4E 03");
                // With the board silent and no reply injected, the third test gets no answer and
                // reports failure.
                Assert.Equal("LAN2_LED Failed！", App.Message(8000));
                On(alter, alter.Close);
                App.Wait(() => !alter.Visible, "the dialog to close");
            }
        }

        [Fact]
        public void WaveformDrawsMovesSavesAndStops()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                // Counts error lines already in the log files from earlier tests, so that the
                // final check sees only new ones.
                int errors = App.Logged("发送信号条Err");
                ShowChart chart = Open<ShowChart>(app, "btn_ShowChart", "_ShowChart");
                board.WaitFor("<- tcp 555A 4D 00");
                Func<int> points = () => (int)chart.Invoke(new Func<int>(() => App.Of<RollingPointPairList>(chart, "list1").Count));
                // 1200 points is one full frame: twelve packages, indexes 32 to 43, of 100 samples
                // each.
                App.Wait(() => points() == 1200, "the waveform frame");
                // Frames are drawn on the chart's own thread: while it is busy, a whole frame that
                // the worker takes leaves the curves alone.
                var graph = App.Of<ZedGraphControl>(chart, "zedGraphControl1");
                chart.Invoke(new Action(() =>
                {
                    CurveItem drawn = graph.GraphPane.CurveList[0];
                    // Queues a whole frame with offset 7 under the list's lock while this Invoke
                    // holds the chart's thread.
                    lock (ShowChart.LiBxt)
                        for (int idx = 32; idx <= 43; idx++) ShowChart.LiBxt.Add(Package(idx, 7));
                    System.Threading.Thread.Sleep(1000);
                    // The curve is the same object after the sleep, which shows the frame was not
                    // drawn while the chart's thread was busy.
                    Assert.Same(drawn, graph.GraphPane.CurveList[0]);
                }));

                On(chart, () => App.Of<RadioButton>(chart, "myRadLOOP2").Checked = true);
                board.WaitFor("<- tcp 555A 4D 01");
                chart.Invoke(new Action(() =>
                {
                    App.Of<TrackBar>(chart, "trackBar1").Value = 80;
                    // Calls the handler directly, because setting Value from code does not raise
                    // Scroll.
                    typeof(ShowChart).GetMethod("trackBar1_Scroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(chart, new object[] { null, EventArgs.Empty });
                    // The TX window of cycle -1 starts at -400 + 2 * 80.
                    Assert.Equal(-240, App.Of<RollingPointPairList>(chart, "listSendLine")[0].X);
                }));
                On(chart, () => App.Of<Button>(chart, "buttonSave").PerformClick());
                board.WaitFor("<- tcp 555A 4B 50");
                On(chart, () => App.Of<RadioButton>(chart, "myRadioButton1").Checked = true);
                board.WaitFor("<- tcp 555A 4D 03");
                On(chart, chart.Close);
                // Closing the chart sends the 4D 03 command again, so the board sees it a second
                // time.
                board.WaitFor("<- tcp 555A 4D 03", 2);
                App.Wait(() => !chart.Visible, "the chart to close");
                // Each chart command went out, and none is logged as failed.
                Assert.Equal(errors, App.Logged("发送信号条Err"));
            }
        }

        private static byte[] Package(int idx, int offset)
        {
            // Byte 0 is 12, matching SetData's first argument, and byte 1 is the index. Bytes 2 to
            // 101 hold the samples idx + i + offset, and the last two of the 104 bytes stay zero.
            var d = new byte[104];
            d[0] = 12;
            d[1] = (byte)idx;
            for (int i = 0; i < 100; i++) d[i + 2] = (byte)(idx + i + offset);
            return d;
        }

        [Fact]
        public void WaveformFrameNeedsAllTwelvePackagesInAnyOrder()
        {
            using (var app = App.Start())
            {
                app.Loaded().Ui(() =>
                {
                    var chart = new ShowChart();
                    // _bStop is static and shared by every chart, so it is cleared here before
                    // packages are fed.
                    ShowChart._bStop = false;
                    var list = App.Of<RollingPointPairList>(chart, "list1");
                    // Package 32 goes first and the other eleven follow out of order; the frame is
                    // complete once all twelve indexes have arrived.
                    chart.SetData(12, 32, Package(32, 0));
                    foreach (int idx in new[] { 40, 33, 35, 34, 39, 36, 42, 37, 38, 41, 43 }) chart.SetData(12, idx, Package(idx, 0));
                    Assert.Equal(1200, list.Count);
                    // Point 300 is package 35's first sample (32 + 300 / 100), with value 35 + 0 +
                    // 0 = 35. Point 1199 is package 43's sample 99, with value 142.
                    Assert.Equal(300, list[300].X);
                    Assert.Equal(35, list[300].Y);
                    Assert.Equal(43 + 99, list[1199].Y);

                    // Package 38 missing: the frame is dropped and the last one stays.
                    for (int idx = 32; idx <= 43; idx++) if (idx != 38) chart.SetData(12, idx, Package(idx, 50));
                    Assert.Equal(35, list[300].Y);

                    // A short package gives the samples it holds.
                    for (int idx = 32; idx <= 43; idx++) chart.SetData(12, idx, idx == 35 ? Package(idx, 9).Take(62).ToArray() : Package(idx, 9));
                    // Package 35 is cut to 62 bytes and holds 60 samples, so the frame has 11 ×
                    // 100 + 60 = 1160 points.
                    Assert.Equal(1160, list.Count);
                    chart.Dispose();
                    frmCab58.s_bShowChart = false;
                });
            }
        }
    }
}
