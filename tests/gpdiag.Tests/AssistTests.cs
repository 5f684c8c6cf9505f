/*
 * Checks that selecting a highlighted row in the detail list opens an explanation dialog whose
 * problem and resolution text fit that row. Each test connects to the local computer, switches to
 * the detail view and finds a flagged row. It then passes the row to Explain, which captures the
 * dialog's title, problem box and resolution box before pressing OK.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class AssistTests
    {
        /// <summary>
        /// Selects the row, with the Assist dialog that opens read and closed.
        /// </summary>
        static string[] Explain(Form1Scope s, ListViewItem row)
        {
            string[] texts = null;
            // The handler is queued before the selection because setting Selected is what opens
            // the dialog. If no dialog opens, texts stays null and the indexing in the asserts
            // fails.
            s.Dialogs.Then(dialog =>
            {
                texts = new[] { dialog.Text, dialog.Controls["textBox_Problem"].Text, dialog.Controls["richTextBox_Resolution"].Text };
                Dialogs.Press("OK")(dialog);
            });
            row.Selected = true;
            return texts;
        }

        [Fact]
        public void SelectingAFlaggedRow_ExplainsItFromMoreInfo()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");
                App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
                ListViewItem loopback = App.Row(s.Form, "Loopback State");

                App.Raise(s.Form, "listView1_ItemMouseHover", new ListViewItemMouseHoverEventArgs(loopback));
                Assert.Equal("Click item to see explanation", loopback.ToolTipText);

                string[] texts = Explain(s, loopback);
                Assert.Equal("GP Health Reporter -- Explanation", texts[0]);
                Assert.StartsWith("Loopback processing is enabled", texts[1]);
                Assert.Contains("Configure user Group Policy loopback processing mode", texts[2]);
            }
        }

        [Fact]
        public void SelectingAFlaggedVersionRow_FindsTheEntryByPrefix()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");
                App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
                // The red back color narrows the prefix match to the row flagged for a version
                // mismatch. Find returns null if no such row was marked red.
                ListViewItem version = App.Rows(s.Form).Find(r => r.Text.StartsWith("GPO Version Number Found on DC: ") && r.BackColor == System.Drawing.Color.Red);

                string[] texts = Explain(s, version);
                Assert.StartsWith("The GPO's two version numbers differ", texts[1]);
                Assert.Contains("replication", texts[2]);
            }
        }
    }
}
