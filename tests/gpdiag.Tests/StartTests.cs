/*
 * Checks start-up and the remembered computer names kept in the RememberedNames setting. Each test
 * clears and refills that list first, since the saved settings are reloaded between runs.
 */
using System.Linq;
using System.Windows.Forms;
using gpdiag.Properties;
using Xunit;

namespace gpdiag.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsIntroThenMainWindowWithRememberedNames()
        {
            Settings.Default.RememberedNames.Clear();
            Settings.Default.RememberedNames.Add("alpha");
            Settings.Default.RememberedNames.Add("beta");
            // The intro dialog appears when the form is shown and is closed with Continue.
            using (Dialogs dialogs = new Dialogs(Dialogs.Press("Continue")))
            using (Form form = new solnotia.com.Form1())
            {
                form.Show();
                Assert.Equal("GP Health Reporter", dialogs.Seen.Single());
                Assert.Equal(new[] { "alpha", "beta" }, App.Get<ComboBox>(form, "textBox_ComputerName").Items.Cast<string>());
                Assert.NotNull(form.Icon);
                Assert.NotNull(App.Get<ToolStripButton>(form, "toolStripButton_RSOPReport").Image);
            }
        }

        [Fact]
        public void Connect_KeepsTheLastTenNamesAcrossStarts_AndClearEmptiesThem()
        {
            Settings.Default.RememberedNames.Clear();
            for (int i = 1; i <= 9; i++)
                Settings.Default.RememberedNames.Add("host" + i);
            Settings.Default.RememberedNames.Add("localhost");
            using (Form1Scope s = new Form1Scope())
            {
                ComboBox box = App.Get<ComboBox>(s.Form, "textBox_ComputerName");
                App.Connect(s.Form, "localhost");

                Assert.Empty(s.Dialogs.Seen);
                Assert.Equal("localhost", box.Text);
                // Trace: the list starts with host1 to host9 plus localhost, ten names. Connecting
                // to localhost appends it again and drops the oldest, host1, giving host2 to
                // host9, localhost, localhost. Duplicates are not merged.
                string[] expected = Enumerable.Range(2, 8).Select(i => "host" + i).Concat(new[] { "localhost", "localhost" }).ToArray();
                Assert.Equal(expected, box.Items.Cast<string>());
                // Reload rereads the saved settings, so the check shows the list was saved and not
                // only held in memory.
                Settings.Default.Reload();
                Assert.Equal(expected, Settings.Default.RememberedNames.Cast<string>());

                App.Click(s.Form, "clearConnectionHistoryToolStripMenuItem");
                Assert.Empty(box.Items);
                Settings.Default.Reload();
                Assert.Empty(Settings.Default.RememberedNames);
            }
        }
    }
}
