/*
 * Tests the serial link against the board's serial device, Board.Tty. The port is listed, picked,
 * connected and queried with a 555A CC read-all frame, then disconnected, which frees the form's
 * Serial field. A second connection is then cut by unplugging the adapter, and SendQueryCmd is run
 * by reflection on its own thread. That checks a failed write is logged and the query still
 * returns.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinCAB58.Tests
{
    public class SerialTests
    {
        [Fact]
        public void SerialPortListedOpenedQueriedAndFreed()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en")))
            {
                app.Loaded();
                app.Ui(() =>
                {
                    var ports = app.Get<ComboBox>("cmb_Serial");
                    // The port combo's DataSource is the array of port names, and the board's
                    // device must be among them.
                    Assert.Contains(board.Tty, (string[])ports.DataSource);
                    ports.SelectedItem = board.Tty;
                    Assert.True(app.Get<RadioButton>("radSingle").Checked);
                });
                app.Click("btn_Conn");
                board.WaitFor("<- tty 555A CC");
                Assert.Equal("DisConn", app.Ui(() => app.Get<Button>("btn_Conn").Text));
                // The form's Serial field holds a port only while connected, and is null again
                // after the disconnect below.
                Assert.NotNull(app.Ui(() => app.Get<SingSerial>("Serial")));
                app.Click("btn_Conn");
                App.Wait(() => app.Ui(() => app.Get<Button>("btn_Conn").Text) == "Connect", "the disconnect");
                Assert.Null(app.Ui(() => app.Get<SingSerial>("Serial")));

                // The adapter pulled out: a read-all query whose write fails is logged, and the
                // query returns for timer1 to send it again (it is stopped here, so that it is
                // this one thread that sends).
                app.Click("btn_Conn");
                // The second CC frame is the read-all query of the new connection.
                board.WaitFor("<- tty 555A CC", 2);
                app.Ui(() => app.Get<System.Windows.Forms.Timer>("timer1").Stop());
                board.Send("unplug");
                // Waiting for the board's "unplugged" note ensures the device is gone before the
                // query is sent.
                board.WaitFor("unplugged");
                Thread.Sleep(500);
                // Counting the failure log lines first means only this query's failed write can
                // raise the count.
                int failed = App.Logged("发送Err");
                var query = new Thread(() => typeof(frmCab58).GetMethod("SendQueryCmd", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, null));
                query.Start();
                // The wait is capped at 3 s so a query blocked on the dead port fails the test
                // instead of hanging it.
                bool returned = query.Join(3000);
                if (!returned) query.Abort();
                Assert.True(returned, "the query returns");
                Assert.True(App.Logged("发送Err") > failed);
            }
        }
    }
}
