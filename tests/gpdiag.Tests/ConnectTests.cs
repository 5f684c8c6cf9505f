/*
 * Runs the main window's connect path against the local computer and checks the detail rows, their
 * highlight colors, the health indicator and the HTML summary it writes. Several tests first
 * change the machine's Group Policy registry keys and undo the change in a finally block, so a
 * failing test does not leave altered state for the next one. WMI values are changed through
 * App.Wmi inside a using block around the scope. MoveKey and Copy carry a whole key tree aside and
 * back for the test that needs the History key to be absent.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace gpdiag.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// Path under HKLM where the tests read and edit the Group Policy state and history keys.
        /// </summary>
        const string GP = @"Software\Microsoft\Windows\CurrentVersion\Group Policy";
        /// <summary>
        /// Group headers. Labels such as Link Enforced? or Extension Name repeat across sections,
        /// so assertions filter on the header as well.
        /// </summary>
        const string GPOs = "GPOs Processed by the Computer";
        const string ComputerExtensions = "Computer-Specific Client Side Extension Processing Information";

        [Fact]
        public void Connect_Localhost_ListsStateFlagsProblemsAndWritesSummary()
        {
            // The summary is deleted first, so the read at the end proves that this connect wrote
            // it and not an earlier run.
            File.Delete(App.Temp("GPExpertSummary.HTML"));
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");

                // An empty Seen list means the connect showed no message box or dialog.
                Assert.Empty(s.Dialogs.Seen);
                Assert.Equal("WS042", App.Status(App.Row(s.Form, "Computer Name")));
                Assert.Equal("Microsoft Windows 10 Enterprise", App.Status(App.Row(s.Form, "Operating System Version")));
                Assert.Equal("S-1-5-21-3623811015-3361044348-30300820-1001", App.Status(App.Row(s.Form, "Currently Logged on user's SID")));
                // The user's processing times come from the state key named by the SID.
                Assert.Equal("Started: 8:02:03 on 12/14/2026", App.Status(App.Row(s.Form, "WS042\\jdoe Group Policy processing cycle: ")));
                Assert.Equal(Color.Yellow, App.Row(s.Form, "Loopback State").BackColor);
                Assert.Single(App.Rows(s.Form), r => r.Group.Header == GPOs && r.Text == "Link Enforced?" && r.BackColor == Color.Yellow);
                // Single fails unless exactly one GPO row is red. Its status shows GPT version
                // 0007 against GPC version 0005, and its third column carries the !!! mark.
                ListViewItem version = App.Rows(s.Form).Single(r => r.Group.Header == GPOs && r.BackColor == Color.Red);
                Assert.Equal("GPT Version: 0007, GPC Version: 0005", App.Status(version));
                Assert.Equal("!!!", version.SubItems[2].Text);
                // The Registry extension is named although its key has no friendly name.
                Assert.Contains(App.Rows(s.Form), r => r.Text == "Extension Name" && App.Status(r) == "Registry" && r.Group.Header == ComputerExtensions);
                Assert.Equal("Folder Redirection Processing Failed for User with error: Logon failure",
                    App.Status(App.Rows(s.Form).Single(r => r.Text == "Last Extension Status" && r.BackColor == Color.Red)));
                // With red rows present, the health indicator label is red as well.
                Assert.Equal(Color.Red, App.Get<Label>(s.Form, "label_HealthColor").BackColor);

                string summary = File.ReadAllText(App.Temp("GPExpertSummary.HTML"));
                // Two areas of the summary report critical counts, one of 1 and one of 2.
                Assert.Contains("There were 1 <span style=\"background-color: #FF0000\">critical</span>", summary);
                Assert.Contains("There were 2 <span style=\"background-color: #FF0000\">critical</span>", summary);
                // Splitting on the warning phrase and subtracting one counts how often it occurs:
                // text containing the phrase four times splits into five pieces, so four areas
                // mention warnings.
                Assert.Equal(4, summary.Split(new[] { "warning(s)</span> in this area" }, System.StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void Connect_XpTarget_ReadsExtensionStatusUnderWinLogon()
        {
            // Status values are written under an existing machine extension key and under a
            // per-user key beneath WinLogon. Once the WMI caption reports XP, the assertions
            // expect a failure message for one computer extension and one user extension.
            const string security = @"Software\Microsoft\Windows NT\CurrentVersion\WinLogon\GPExtensions\{827D319E-6EAC-11D2-A4EA-00C04F79F83A}";
            const string user = @"Software\Microsoft\Windows NT\CurrentVersion\WinLogon\S-1-5-21-3623811015-3361044348-30300820-1001";
            // OpenSubKey with write access needs the machine extension key to exist already,
            // whereas CreateSubKey makes the per-user key together with any missing parents.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(security, true))
                key.SetValue("Status", 5);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(user + @"\GPExtensions\{25537BA6-77A8-11D2-9B6C-0000F8080861}"))
                key.SetValue("Status", 5);
            try
            {
                using (App.Wmi(r =>
                {
                    App.Instance(r, "Win32_OperatingSystem").SetAttribute("Caption", "Microsoft Windows XP Professional");
                    App.Instance(r, "Win32_OperatingSystem").SetAttribute("CSDVersion", "Service Pack 3");
                    App.Instance(r, "Win32_OperatingSystem").SetAttribute("BuildNumber", "2600");
                }))
                using (Form1Scope s = new Form1Scope())
                {
                    App.Connect(s.Form, "localhost");

                    Assert.Empty(s.Dialogs.Seen);
                    Assert.Equal("Microsoft Windows XP Professional, Service Pack 3", App.Status(App.Row(s.Form, "Operating System Version")));
                    Assert.Contains(App.Rows(s.Form), r => App.Status(r) == "Security Processing Failed for Computer with error: Access denied");
                    Assert.Contains(App.Rows(s.Form), r => App.Status(r) == "Folder Redirection Processing Failed for User with error: Access denied");
                }
            }
            finally
            {
                // Only the added value is removed from the existing extension key, while the
                // per-user tree was created by the test and is deleted whole.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(security, true))
                    key.DeleteValue("Status");
                Registry.LocalMachine.DeleteSubKeyTree(user);
            }
        }

        [Fact]
        public void Connect_NoHistoryKey_SaysSoForTheComputerExtensions()
        {
            // Moving History aside rather than deleting it lets the finally block put back the
            // same values and subkeys.
            MoveKey(GP + @"\History", GP + @"\History.saved");
            try
            {
                using (Form1Scope s = new Form1Scope())
                {
                    App.Connect(s.Form, "localhost");

                    Assert.Empty(s.Dialogs.Seen);
                    // The group argument picks the Extension Name row of the computer section,
                    // since user sections have rows with the same label.
                    Assert.Equal("No Extension History Information Found", App.Status(App.Row(s.Form, "Extension Name", ComputerExtensions)));
                }
            }
            finally
            {
                MoveKey(GP + @"\History.saved", GP + @"\History");
            }
        }

        [Fact]
        public void Connect_SummaryCannotBeWritten_SaysWhy()
        {
            File.Delete(App.Temp("GPExpertSummary.HTML"));
            // A directory with the summary's file name makes the write fail. The connect then
            // shows two messages: the first names the file and the second says the summary view
            // can't be shown.
            Directory.CreateDirectory(App.Temp("GPExpertSummary.HTML"));
            try
            {
                using (Form1Scope s = new Form1Scope())
                {
                    App.Connect(s.Form, "localhost");

                    Assert.Equal(2, s.Dialogs.Seen.Count);
                    Assert.Contains("GPExpertSummary.HTML", s.Dialogs.Seen[0]);
                    Assert.Equal("Unable to Show Summary View", s.Dialogs.Seen[1]);
                }
            }
            finally
            {
                // Directory.Delete without recursion only succeeds while the directory is still
                // empty.
                Directory.Delete(App.Temp("GPExpertSummary.HTML"));
            }
        }

        [Fact]
        public void Connect_NoUserLoggedOn_LeavesOutTheUserSections()
        {
            // Removing UserName from the computer system instance makes the target look like it
            // has no logged-on user.
            using (App.Wmi(r => App.Instance(r, "Win32_ComputerSystem").RemoveAttribute("UserName")))
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");

                Assert.Equal("No user logged on", App.Status(App.Row(s.Form, "Currently logged on user")));
                // Without a user, neither the user extension groups nor the user GPO group appear.
                Assert.DoesNotContain(App.Rows(s.Form), r => r.Group.Header.StartsWith("User-Specific Client") || r.Group.Header == "GPOs Processing by the User");
            }
        }

        [Fact]
        public void Connect_HighlightingOff_ListsPlainRowsAndKeepsTheIndicatorNeutral()
        {
            using (Form1Scope s = new Form1Scope())
            {
                // The click turns highlighting off for this connect. The same data then lists
                // loopback as plain text, flags no version row red, shows Link Enforced? as True
                // and leaves the indicator at SystemColors.Control.
                App.Click(s.Form, "highlightPossibleProblemsToolStripMenuItem");
                App.Connect(s.Form, "localhost");

                Assert.Equal("Loopback Merge Mode is Enabled", App.Status(App.Row(s.Form, "Loopback State")));
                Assert.NotEqual(Color.Yellow, App.Row(s.Form, "Loopback State").BackColor);
                Assert.DoesNotContain(App.Rows(s.Form), r => r.Text.StartsWith("GPO Version Number") && r.BackColor == Color.Red);
                Assert.Single(App.Rows(s.Form), r => r.Group.Header == GPOs && r.Text == "Link Enforced?" && App.Status(r) == "True");
                Assert.Equal(SystemColors.Control, App.Get<Label>(s.Form, "label_HealthColor").BackColor);
            }
        }

        [Fact]
        public void Connect_LinkWithoutGpoListEntry_ListsOnlyItsLinkRows()
        {
            // Link 9 points at a GPO path that no entry in the GPO list has. The expected counts,
            // four DS Path rows against three display name and three access rows, show it gets
            // only a DS Path row.
            using (RegistryKey link = Registry.LocalMachine.CreateSubKey(GP + @"\State\Machine\GPLink-List\9"))
            {
                link.SetValue("DSPath", "cn={0D1E2F3A-4B5C-4D6E-8F70-8192A3B4C5D6},cn=policies,cn=system,DC=contoso,DC=example");
                link.SetValue("Enabled", 1);
                link.SetValue("NoOverride", 0);
                link.SetValue("SOM", "LDAP://OU=Labs,DC=contoso,DC=example");
            }
            try
            {
                using (Form1Scope s = new Form1Scope())
                {
                    App.Connect(s.Form, "localhost");

                    Assert.Empty(s.Dialogs.Seen);
                    Assert.Equal(4, App.Rows(s.Form).Count(r => r.Group.Header == GPOs && r.Text == "GPO DS Path"));
                    Assert.Equal(3, App.Rows(s.Form).Count(r => r.Group.Header == GPOs && r.Text == "GPO Display Name"));
                    Assert.Equal(3, App.Rows(s.Form).Count(r => r.Group.Header == GPOs && r.Text == "Access to GPO Denied?"));
                }
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(GP + @"\State\Machine\GPLink-List\9");
            }
        }

        [Fact]
        public void Connect_EmptyName_OnlyAsksForAName()
        {
            using (Form1Scope s = new Form1Scope())
            {
                // An empty name stops the connect at one prompt, before any row is added.
                App.Connect(s.Form, "");

                Assert.Equal(new[] { "You must enter a computer name!" }, s.Dialogs.Seen);
                Assert.Empty(App.Rows(s.Form));
            }
        }

        /// <summary>
        /// Copies a key of HKLM with its values and subkeys to another name, then deletes it.
        /// </summary>
        static void MoveKey(string from, string to)
        {
            // The source is opened read-only, which is enough for copying, and CreateSubKey opens
            // or makes the target. The source tree is deleted only after both handles are closed
            // by the using blocks.
            using (RegistryKey source = Registry.LocalMachine.OpenSubKey(from))
            using (RegistryKey target = Registry.LocalMachine.CreateSubKey(to))
                Copy(source, target);
            Registry.LocalMachine.DeleteSubKeyTree(from);
        }

        /// <summary>
        /// Copies depth first. A key's values are written with their original kind so DWORDs stay
        /// DWORDs, then each subkey is created in the target and filled the same way.
        /// </summary>
        static void Copy(RegistryKey source, RegistryKey target)
        {
            foreach (string name in source.GetValueNames())
                target.SetValue(name, source.GetValue(name), source.GetValueKind(name));
            foreach (string name in source.GetSubKeyNames())
                using (RegistryKey from = source.OpenSubKey(name))
                using (RegistryKey to = target.CreateSubKey(name))
                    Copy(from, to);
        }

        [Fact]
        public void DetailViewLink_SwapsSummaryAndList()
        {
            using (Form1Scope s = new Form1Scope())
            {
                WebBrowser summary = App.Get<WebBrowser>(s.Form, "webBrowser_SummaryView");
                LinkLabel link = App.Get<LinkLabel>(s.Form, "linkLabel_DetailView");

                // The first click shows the list and hides the summary, and the second click
                // restores the starting state, so the link toggles between the two views.
                App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
                Assert.True(s.Form.listView1.Visible);
                Assert.False(summary.Visible);
                Assert.Equal("Switch to Summary View", link.Text);

                App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
                Assert.False(s.Form.listView1.Visible);
                Assert.True(summary.Visible);
                Assert.Equal("Switch to Detail View", link.Text);
            }
        }

        [Fact]
        public void Copy_PutsLabelAndStatusOfTheSelectedRowOnTheClipboard()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");
                App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
                App.Row(s.Form, "Computer Name").Selected = true;

                App.Click(s.Form, "copyToolStripMenuItem");

                // The copy command joins the selected row's label and status with a comma.
                Assert.Equal("Computer Name,WS042", Clipboard.GetText());
            }
        }
    }
}
