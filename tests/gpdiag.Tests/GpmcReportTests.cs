/*
 * Checks the two HTML reports the main window builds. Selecting a GPO Display Name row writes
 * TempGPOReport.HTML and opens a settings window for that GPO. The RSOP command writes
 * TempRSOPReport.HTML and opens a results window naming the computer and user. Each test finds the
 * opened window by its exact title among the application's open forms, disposes it, and reads the
 * report from the file App.Temp names.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class GpmcReportTests
    {
        /// <summary>
        /// Connects to this computer and selects the GPO Display Name row of that GPO.
        /// </summary>
        static void SelectGpo(Form1Scope s, string name)
        {
            // The report is deleted first, so the test that expects nothing can rely on the file
            // being absent afterwards.
            File.Delete(App.Temp("TempGPOReport.HTML"));
            App.Connect(s.Form, "localhost");
            App.Raise(s.Form, "linkLabelDetailView_LinkClicked", null);
            // First takes the earliest matching row if the name is listed more than once, and
            // throws if none matches.
            App.Rows(s.Form).First(r => r.Text == "GPO Display Name" && App.Status(r) == name).Selected = true;
        }

        static Form OpenWindow(string title)
        {
            // Returns null when no open form has exactly this title, which the negative test
            // asserts.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title);
        }

        [Fact]
        public void SelectingAGpoName_OpensItsSettingsReport()
        {
            using (Form1Scope s = new Form1Scope())
            {
                SelectGpo(s, "Workstation Security Baseline");

                // Disposing the window closes it, so it does not stay open into the next test.
                using (Form window = OpenWindow("GP Health Reporter -- Settings Report for GPO: Workstation Security Baseline"))
                    Assert.NotNull(window.Controls.Find("webBrowser_GPSettings", true).SingleOrDefault());
                string report = File.ReadAllText(App.Temp("TempGPOReport.HTML"));
                Assert.Contains("<h1>Workstation Security Baseline</h1>", report);
                Assert.Contains("{A3C8E2F1-4B7D-4E21-9C3A-2F5D8B6E1C07}", report);
                Assert.Contains("Turn off Autoplay", report);
                Assert.Empty(s.Dialogs.Seen);
            }
        }

        [Fact]
        public void SelectingAGpoTheDomainLacks_OpensNothing()
        {
            using (Form1Scope s = new Form1Scope())
            {
                SelectGpo(s, "Local Group Policy");

                // For a GPO the domain does not have, no window opens, no report file is written
                // and no error message appears.
                Assert.Null(OpenWindow("GP Health Reporter -- Settings Report for GPO: Local Group Policy"));
                Assert.False(File.Exists(App.Temp("TempGPOReport.HTML")));
                Assert.Empty(s.Dialogs.Seen);
            }
        }

        [Fact]
        public void ResultsReport_NamesTheComputerAndUser()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");
                App.Click(s.Form, "createRSOPReportToolStripMenuItem");

                // The title names the user by the logged-on account, while the report names the
                // computer as it was entered, localhost.
                using (Form window = OpenWindow(@"GP Health Reporter -- RSOP Report for Computer: WS042 and currently logged-on User: WS042\jdoe"))
                    Assert.NotNull(window.Controls.Find("webBrowser_RSOP", true).SingleOrDefault());
                string report = File.ReadAllText(App.Temp("TempRSOPReport.HTML"));
                Assert.Contains("<p>Computer: localhost</p>", report);
                Assert.Contains(@"<p>User: WS042\jdoe</p>", report);
                Assert.Contains("Drive Mappings", report);
            }
        }

        [Fact]
        public void ResultsReport_WithNoUserLoggedOn_IsForTheComputerOnly()
        {
            using (App.Wmi(r => App.Instance(r, "Win32_ComputerSystem").RemoveAttribute("UserName")))
            using (Form1Scope s = new Form1Scope())
            {
                App.Connect(s.Form, "localhost");
                App.Click(s.Form, "toolStripButton_RSOPReport");

                // Dispose throws NullReferenceException if no window has this title, so this line
                // also asserts that the window opened.
                OpenWindow("GP Health Reporter -- RSOP Report for Computer: WS042 and currently logged-on User: No user logged on").Dispose();
                string report = File.ReadAllText(App.Temp("TempRSOPReport.HTML"));
                Assert.Contains("<p>User: (no user)</p>", report);
                // Without a user, the report has no user configuration section.
                Assert.DoesNotContain("User Configuration", report);
            }
        }

        [Fact]
        public void ResultsReport_BeforeConnect_AsksForAConnection()
        {
            using (Form1Scope s = new Form1Scope())
            {
                // Before a connect, the command only shows a message.
                App.Click(s.Form, "createRSOPReportToolStripMenuItem");

                Assert.Equal(new[] { "You need to connect to a system before you can run an RSOP report" }, s.Dialogs.Seen);
            }
        }
    }
}
