using System.Windows.Forms;
using Xunit;

namespace WinCAB58.Tests
{
    public class SerialTests
    {
        [Fact]
        public void J4_SerialPortListedOpenedQueriedAndFreed()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config("en")))
            {
                app.Loaded();
                app.Ui(() =>
                {
                    var ports = app.Get<ComboBox>("cmb_Serial");
                    Assert.Contains(board.Tty, (string[])ports.DataSource);
                    ports.SelectedItem = board.Tty;
                    Assert.True(app.Get<RadioButton>("radSingle").Checked);
                });
                app.Click("btn_Conn");
                board.WaitFor("<- tty 555A CC");
                Assert.Equal("DisConn", app.Ui(() => app.Get<Button>("btn_Conn").Text));
                Assert.NotNull(app.Ui(() => app.Get<SingSerial>("Serial")));
                app.Click("btn_Conn");
                App.Wait(() => app.Ui(() => app.Get<Button>("btn_Conn").Text) == "Connect", "the disconnect");
                Assert.Null(app.Ui(() => app.Get<SingSerial>("Serial")));
            }
        }
    }
}
