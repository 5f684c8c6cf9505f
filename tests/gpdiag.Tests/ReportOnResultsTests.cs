/*
 * Checks the print command. Its report window lists every row of the main list, and the label
 * found there shows the health status. Find with an always-true predicate returns the ListView and
 * the Label the dialog holds.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class ReportOnResultsTests
    {
        [Fact]
        public void ReportOnResults_ShowsEveryRowByGroupWithTheHealthStatus()
        {
            ListViewItem[] shown = null;
            string header = null;
            using (Form1Scope s = new Form1Scope(report =>
            {
                ListView rows = Dialogs.Find<ListView>(report, l => true);
                shown = rows.Items.Cast<ListViewItem>().ToArray();
                header = Dialogs.Find<Label>(report, l => true).Text;
                report.Close();
            }))
            {
                App.Connect(s.Form, "localhost");
                App.Click(s.Form, "printToolStripMenuItem");

                Assert.Equal(new[] { "GP Health Reporter -- Report on Results" }, s.Dialogs.Seen);
                Assert.Contains("HealthStatus: Red", header);
                Assert.Equal(App.Rows(s.Form).Count, shown.Length);
                ListViewItem computer = shown.Single(r => r.Text == "Computer Name");
                // Each shown row carries its label, its status and its group name as a third
                // column, and keeps the same group header as in the main list.
                Assert.Equal(new[] { "Computer Name", "WS042", "Computer-specific Group Policy Processing Information" },
                    computer.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
                Assert.Equal("Computer-specific Group Policy Processing Information", computer.Group.Header);
            }
        }
    }
}
