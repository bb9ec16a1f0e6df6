/*
 * Checks the main window's live readouts against frames the board script sends. The readouts cover
 * the master signal level, the coil current of the antenna picked by the radio buttons, and the
 * alarm blinking of each antenna marker. The stop and start buttons are checked both by the
 * command the board receives and by the setting saved in the app config. Each readout joins label
 * text and bar value with a slash, and both are read in one UI call so they come from the same
 * moment.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Bar = VerticalProgressBar.VerticalProgressBar;

namespace WinCAB58.Tests
{
    public class DisplayTests
    {
        [Fact]
        public void SignalBarsRefreshAndStopStartIsSaved()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                Func<string> shown = () => app.Ui(() => app.Get<Label>("labXh1").Text + "/" + app.Get<Bar>("BarXh1").Value);
                App.Wait(() =>
                {
                    byte[] b = board.Last("-> tcp 555A B1 ");
                    // The B1 frame carries the level as a little-endian 16-bit value: bytes 2C 01
                    // give 300, expected as "300/300".
                    return shown() == (b[0] + (b[1] << 8)) + "/" + (b[0] + (b[1] << 8));
                }, "the master signal to show the board's value");
                app.Click("button_Single");
                board.WaitFor("<- tcp 555A BB 00");
                App.Wait(() => shown() == "0/0", "the signal bar to be zeroed");
                App.Wait(() => app.ReadConfig("ShowSingle") == "false", "ShowSingle saved as false");
                // While display is stopped, the board sends no B1 frame for 1.5 s and the readout
                // stays zeroed.
                int frames = board.Count("-> tcp 555A B1");
                Thread.Sleep(1500);
                Assert.Equal(frames, board.Count("-> tcp 555A B1"));
                Assert.Equal("0/0", shown());

                app.Click("button_Single");
                // Start sends BB 01, counted twice because a BB 01 was already logged before this
                // click.
                board.WaitFor("<- tcp 555A BB 01", 2);
                App.Wait(() => app.ReadConfig("ShowSingle") == "true", "ShowSingle saved as true");
                App.Wait(() => shown() != "0/0", "the signal to refresh again");
            }
        }

        [Fact]
        public void CoilCurrentsOfTheSelectedAntennaAndStopStartIsSaved()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                Func<string> shown = () => app.Ui(() => app.Get<Label>("lb_coil_upA_value").Text + "/" + app.Get<Bar>("pg_coil_upA").Value);
                // Byte 0 of the DD frame is the master coil current, shown with the unit A. Byte 4
                // is the slave's current, shown once radFtx is checked.
                App.Wait(() => shown() == board.Last("-> tcp 555A DD ")[0] + "A/" + board.Last("-> tcp 555A DD ")[0], "the master coil current");
                app.Ui(() => app.Get<RadioButton>("radFtx").Checked = true);
                App.Wait(() => shown() == board.Last("-> tcp 555A DD ")[4] + "A/" + board.Last("-> tcp 555A DD ")[4], "the slave coil current");

                app.Click("button_Power");
                board.WaitFor("<- tcp 555A DD 00");
                App.Wait(() => shown() == "0/0", "the coil bar to be zeroed");
                App.Wait(() => app.ReadConfig("ShowPower") == "false", "ShowPower saved as false");
                app.Click("button_Power");
                // DD 01 is counted twice because the board had already received one before this
                // click.
                board.WaitFor("<- tcp 555A DD 01", 2);
                App.Wait(() => app.ReadConfig("ShowPower") == "true", "ShowPower saved as true");
            }
        }

        /// <summary>
        /// Samples the brush every 20 ms for 4 s and counts each change into the on brush. The
        /// marker must end grey.
        /// </summary>
        private static int Blinks(App app, string brush, Brush on)
        {
            int blinks = 0;
            bool lit = false;
            DateTime end = DateTime.Now.AddSeconds(4);
            while (DateTime.Now < end)
            {
                bool now = app.Ui(() => app.Get<Brush>(brush)) == on;
                if (now && !lit) blinks++;
                lit = now;
                Thread.Sleep(20);
            }
            Assert.Equal(Brushes.LightGray, app.Ui(() => app.Get<Brush>(brush)));
            return blinks;
        }

        [Fact]
        public void AlarmBlinksThatAntennasMarkerThreeTimes()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                board.Send("alarm 1");
                // alarm 1 blinks the main marker lime three times while the secondary marker stays
                // grey; alarm 2 blinks the secondary marker blue.
                Assert.Equal(3, Blinks(app, "brushMain", Brushes.Lime));
                Assert.Equal(Brushes.LightGray, app.Ui(() => app.Get<Brush>("brushSec")));
                board.Send("alarm 2");
                Assert.Equal(3, Blinks(app, "brushSec", Brushes.Blue));
            }
        }
    }
}
