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
    }
}
