/*
 * Tests the settings editors after Connected. Each Save button or picked option sends a 555A frame
 * of a command byte and a value, and the board's echo is awaited. Fields drives the per-antenna
 * saves: the main antenna (radZtx) uses commands 40–48 and the slave (radFtx) 50–58, so switching
 * the antenna switches which command a button sends and which values the boxes show. Other tests
 * cover the range checks, the global combo and radio settings, which antennas each work mode
 * enables, and a factory default followed by exactly one new read-all.
 */
using System.Windows.Forms;
using Xunit;

namespace WinCAB58.Tests
{
    public class SettingsTests
    {
        // text box, its Save button, main antenna's command, slave antenna's command
        // text box, its Save button, main antenna's command and a value, slave antenna's
        private static readonly string[][] Fields =
        {
            new[] { "txtLmd", "btnLmd", "40 06", "50 02" }, new[] { "textKgr", "btnKgr", "41 64", "51 C8" },
            new[] { "textMz", "btnMz", "42 09", "52 0C" }, new[] { "textQxd", "btnXl", "44 32", "54 4D" },
            new[] { "textJsYc", "btnYc", "45 14", "55 2C" }, new[] { "txt_ZsYz", "btnZsYz", "48 21", "58 5A" },
        };

        /// <summary>
        /// Skips the command byte and its space, then reads the rest as hex: "41 64" gives "64",
        /// which is 100.
        /// </summary>
        private static string Value(string sent)
        {
            return System.Convert.ToInt32(sent.Substring(3), 16).ToString();
        }

        /// <summary>
        /// Waits for the app's frame and then the board's echo of it, so the next save starts only
        /// once this one has been answered.
        /// </summary>
        private static void Save(App app, Board board, string box, string button, string value, string sent)
        {
            app.Ui(() => app.Get<TextBox>(box).Text = value);
            app.Click(button);
            board.WaitFor("<- tcp 555A " + sent);
            board.WaitFor("-> tcp 555A " + sent);
        }

        private static void Pick(App app, string radio)
        {
            app.Ui(() => app.Get<RadioButton>(radio).Checked = true);
        }

        [Fact]
        public void EachSaveSendsForTheChosenAntennaAndSwitchingShowsItsValues()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                // Under the main antenna each box gets its main value, for example txtLmd "6",
                // sent as 555A 40 06.
                foreach (string[] f in Fields) Save(app, board, f[0], f[1], Value(f[2]), f[2]);
                Pick(app, "radFtx");
                // The box now shows the slave's value from the read-all, 5, not the main antenna's
                // 6 just saved.
                app.Ui(() => Assert.Equal("5", app.Get<TextBox>("txtLmd").Text));
                foreach (string[] f in Fields) Save(app, board, f[0], f[1], Value(f[3]), f[3]);

                Pick(app, "radPZhai");
                // Under the slave antenna this radio sends the slave's command 53.
                board.WaitFor("<- tcp 555A 53 02");
                Pick(app, "radFs_C");
                board.WaitFor("<- tcp 555A 56 02");
                Pick(app, "radZtx");
                // Back on the main antenna the box shows its saved 6, and the radios show the
                // main's values, not the slave's picks.
                app.Ui(() =>
                {
                    Assert.Equal("6", app.Get<TextBox>("txtLmd").Text);
                    Assert.True(app.Get<RadioButton>("radPk").Checked);
                    Assert.True(app.Get<RadioButton>("radFs_A").Checked);
                });
                Pick(app, "radGb");
                board.WaitFor("<- tcp 555A 46 04");
                // A radio change sends once.
                Assert.Equal(1, board.Count("<- tcp 555A 53"));
                Assert.Equal(1, board.Count("<- tcp 555A 56"));
            }
        }

        [Fact]
        public void EachFieldChecksItsRangeAndResetsTheBox()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                // Each row is a box, its button, a value out of range, the range the message must
                // name, and what the box holds afterwards. For txt_StXw it keeps the rejected 201.
                NetworkTests.Connected(app, board);
                // box, button, a value out of range, the range, the box afterwards
                string[][] cases =
                {
                    new[] { "txtLmd", "btnLmd", "8", "(1-7)", "3" }, new[] { "txtLmd", "btnLmd", "0", "(1-7)", "3" },
                    new[] { "textKgr", "btnKgr", "251", "(0-250)", "30" }, new[] { "textMz", "btnMz", "2", "(3-15)", "5" },
                    new[] { "textMz", "btnMz", "16", "(3-15)", "5" }, new[] { "textQxd", "btnXl", "100", "(0-99)", "0" },
                    new[] { "textJsYc", "btnYc", "51", "(0-50)", "0" }, new[] { "txt_ZsYz", "btnZsYz", "0", "(1-99)", "12" },
                    new[] { "txt_ZsYz", "btnZsYz", "abc", "(1-99)", "12" }, new[] { "txt_StXw", "btnSaveXy", "201", "(0-200)", "201" },
                };
                // All frames the app has sent so far are counted, so the last assert can check
                // that none of the cases sent anything.
                int sent = board.Count("<- tcp");
                foreach (string[] c in cases)
                {
                    app.Ui(() => app.Get<TextBox>(c[0]).Text = c[2]);
                    app.Click(c[1]);
                    Assert.Contains(c[3], App.Message());
                    Assert.Equal(c[4], app.Ui(() => app.Get<TextBox>(c[0]).Text));
                }
                // Nothing out of range went to the board.
                Assert.Equal(sent, board.Count("<- tcp"));
            }
        }

        [Fact]
        public void GlobalSettingsAreSentAndTheAnswerShows()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                // Each combo's index is the value byte sent and echoed: index 3 gives 4C 03, shown
                // afterwards as 黄.
                app.Ui(() => app.Get<ComboBox>("cmb_BjYs").SelectedIndex = 3);
                board.WaitFor("-> tcp 555A 4C 03");
                app.Ui(() => app.Get<ComboBox>("comboBox1").SelectedIndex = 1);
                board.WaitFor("-> tcp 555A 59 01");
                app.Ui(() => app.Get<ComboBox>("comboBox2").SelectedIndex = 4);
                board.WaitFor("-> tcp 555A 5A 04");
                app.Ui(() => app.Get<ComboBox>("CobClYs").SelectedIndex = 5);
                board.WaitFor("-> tcp 555A 5B 05");
                Pick(app, "radShi");
                board.WaitFor("-> tcp 555A 4A 01");
                Pick(app, "radshort");
                board.WaitFor("-> tcp 555A 60 01");
                // Typing in the box also moves the scroll bar to the same value, 120.
                app.Ui(() => app.Get<TextBox>("txt_StXw").Text = "120");
                Assert.Equal(120, app.Ui(() => app.Get<HScrollBar>("hScrollBar1").Value));
                app.Click("btnSaveXy");
                // 120 is sent as hex 78.
                board.WaitFor("-> tcp 555A 4B 78");
                // Index 1 is TC1, which uses only the main antenna, so the slave radio must become
                // disabled.
                app.Ui(() => app.Get<ComboBox>("cmb_WorkModel").SelectedIndex = 1);
                board.WaitFor("-> tcp 555A 49 01");
                App.Wait(() => app.Ui(() => !app.Get<RadioButton>("radFtx").Enabled), "the slave antenna to be disabled");
                app.Ui(() =>
                {
                    Assert.Equal("黄", app.Get<ComboBox>("cmb_BjYs").Text);
                    Assert.Equal("慢", app.Get<ComboBox>("comboBox1").Text);
                    Assert.Equal("3.5s", app.Get<ComboBox>("comboBox2").Text);
                    Assert.Equal("白", app.Get<ComboBox>("CobClYs").Text);
                    Assert.Equal("TC1", app.Get<ComboBox>("cmb_WorkModel").Text);
                    Assert.True(app.Get<RadioButton>("radZtx").Enabled);
                });
            }
        }

        [Fact]
        public void WorkModeEnablesTheAntennasItUses()
        {
            // mode: master, slave
            bool[][] table =
            {
                new[] { true, true }, new[] { true, false }, new[] { false, true }, new[] { true, false },
                new[] { false, true }, new[] { true, true }, new[] { true, true }, new[] { true, true }, new[] { true, true },
            };
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                for (int mode = 8; mode >= 0; mode--)
                {
                    // m is copied for this pass so the lambdas below capture its value.
                    int m = mode;
                    app.Ui(() => app.Get<ComboBox>("cmb_WorkModel").SelectedIndex = m);
                    // "0" + m gives the value byte because m is at most 8, a single hex digit.
                    board.WaitFor("-> tcp 555A 49 0" + m);
                    // The radios and the group boxes of both antennas must match the mode's table
                    // row.
                    App.Wait(() => app.Ui(() => app.Get<RadioButton>("radZtx").Enabled == table[m][0]
                        && app.Get<RadioButton>("radFtx").Enabled == table[m][1]
                        && app.Get<GroupBox>("gBoxZtx").Enabled == table[m][0]
                        && app.Get<GroupBox>("gBoxFtx").Enabled == table[m][1]), "mode " + m);
                }
            }
        }

        [Fact]
        public void FactoryDefaultReadsAllAgainOnce()
        {
            using (var board = new Board())
            using (var app = App.Start(board.Config(), Board.Id))
            {
                NetworkTests.Connected(app, board);
                Save(app, board, "txtLmd", "btnLmd", "6", "40 06");
                // Read-all queries are counted before the reset, to check that it leads to one
                // more.
                int reads = board.Count("<- tcp 555A CC");
                app.Click("btnRestVer");
                // The confirmation is answered Yes so the reset is sent.
                App.Message(press: "Yes");
                board.WaitFor("-> tcp 555A 4F");
                board.WaitFor("<- tcp 555A CC", reads + 1, 15000);
                // After the reset the sensitivity goes from the saved 6 back to the board's
                // default of 4.
                App.Wait(() => app.Ui(() => app.Get<TextBox>("txtLmd").Text) == "4", "the default sensitivity", 15000);
                // The 2.5 s pause gives any second read-all time to show up before the count is
                // checked.
                System.Threading.Thread.Sleep(2500);
                Assert.Equal(reads + 1, board.Count("<- tcp 555A CC"));
                Assert.True(app.Ui(() => app.Form.groupBox4.Enabled));
            }
        }
    }
}
