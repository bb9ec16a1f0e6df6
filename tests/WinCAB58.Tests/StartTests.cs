/*
 * Starts the form with different config entries and optionally a chip ID, and checks what loading
 * does with them. English labels follow Talk "en", and a given chip ID selects network mode and
 * locks the ID box. A bad SingleRate or an empty Talk shows its message, and the bad SingleRate
 * also stops Load early. The language menu relabels the form and writes Talk back to the config.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace WinCAB58.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReadsConfigAndChipIdSelectsNetwork()
        {
            // A chip ID given at start selects network mode, fills the ID box and disables it.
            using (var app = App.Start(new Dictionary<string, string> { { "Talk", "en" } }, "202612130001"))
            {
                app.Loaded();
                app.Ui(() =>
                {
                    Assert.Equal("Connection", app.Get<GroupBox>("groupBox1").Text);
                    Assert.Equal("Connect", app.Get<Button>("btn_Conn").Text);
                    Assert.True(app.Get<RadioButton>("radNet").Checked);
                    Assert.False(app.Get<TextBox>("txt_DevID").Enabled);
                    Assert.Equal("202612130001", app.Get<TextBox>("txt_DevID").Text);
                    // groupBox2 stays disabled before any connection.
                    Assert.False(app.Form.groupBox2.Enabled);
                });
            }
        }

        [Fact]
        public void BadSingleRateShowsItsMessageAndStopsLoad()
        {
            // There is no Talk entry here, so the form and this message are in Chinese.
            using (var app = App.Start(new Dictionary<string, string> { { "SingleRate", "fast" } }))
            {
                Assert.Equal("配置文件中的【SingleRate】配置错误，应大于等于 0 的整数", App.Message());
                app.Ui(() =>
                {
                    Assert.Equal("连接选项", app.Get<GroupBox>("groupBox1").Text);
                    Assert.False(app.Form.groupBox4.Enabled);
                    // The rest of Load, the timer setup among it, did not run.
                    Assert.Equal(35000, app.Get<Timer>("timer1").Interval);
                });
            }
        }

        [Fact]
        public void EmptyTalkShowsItsMessage()
        {
            using (var app = App.Start(new Dictionary<string, string> { { "Talk", "" } }))
            {
                // This message is in English even though Talk is empty.
                Assert.Equal("Configuration【Talk】Not Null", App.Message());
            }
        }

        [Fact]
        public void LanguageMenuRelabelsAndSavesTalk()
        {
            // Started with no config entries, the form is in Chinese until the menu is used.
            using (var app = App.Start())
            {
                app.Loaded();
                app.Ui(() => app.Get<ToolStripMenuItem>("englishToolStripMenuItem").PerformClick());
                app.Ui(() =>
                {
                    Assert.Equal("Connection", app.Get<GroupBox>("groupBox1").Text);
                    // The combo items are relabeled too, not just the captions.
                    Assert.Equal("Blue", app.Get<ComboBox>("cmb_BjYs").Items[0]);
                    Assert.True(app.Get<ToolStripMenuItem>("englishToolStripMenuItem").Checked);
                });
                // The choice is written back to the config as Talk "en", and the Chinese item
                // writes "cn".
                Assert.Equal("en", app.ReadConfig("Talk"));

                app.Ui(() => app.Get<ToolStripMenuItem>("中文ToolStripMenuItem").PerformClick());
                app.Ui(() => Assert.Equal("连接选项", app.Get<GroupBox>("groupBox1").Text));
                Assert.Equal("cn", app.ReadConfig("Talk"));
            }
        }
    }
}
