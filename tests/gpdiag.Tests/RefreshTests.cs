/*
 * Checks that the refresh command starts gpupdate with the switches chosen in its dialog. Started
 * clears processes.log beside the test assembly, connects, runs the refresh command and returns
 * the one logged command line. Single fails if none or several lines were written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class RefreshTests
    {
        static readonly string Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "processes.log");

        static Action<Form> Refresh(params string[] toggled)
        {
            return dialog =>
            {
                foreach (string box in toggled)
                    ((CheckBox)dialog.Controls[box]).Checked ^= true;
                Dialogs.Press("Refresh")(dialog);
            };
        }

        /// <summary>
        /// Connects to this computer and triggers a refresh: the command line that was started.
        /// </summary>
        static string Started(Form1Scope s)
        {
            File.Delete(Log);
            App.Connect(s.Form, "localhost");
            App.Click(s.Form, "triggerGPRefreshToolStripMenuItem");
            return File.ReadAllLines(Log).Single();
        }

        [Fact]
        public void Refresh_StartsGpupdateWithTheCheckedSwitches()
        {
            using (Form1Scope s = new Form1Scope(Refresh("checkBox_Force", "checkBox_Sync", "checkBox_TargetUser")))
            {
                // With these three boxes flipped, the command gets /Target:Computer followed by
                // /force and /sync. The echo y pipes a yes into gpupdate's input.
                Assert.Equal("cmd /c \"echo y|gpupdate /Target:Computer /force /sync", Started(s));
                Assert.Equal(new[] { "GP Health Reporter -- Trigger GP Refresh", "Group Policy refresh delivered successfully" }, s.Dialogs.Seen);
            }
        }

        [Fact]
        public void Refresh_OfBothTargets_AddsNoTargetSwitch()
        {
            using (Form1Scope s = new Form1Scope(Refresh()))
                Assert.Equal("cmd /c \"echo y|gpupdate", Started(s));
        }

        [Fact]
        public void Refresh_BeforeConnect_AsksForAConnection()
        {
            using (Form1Scope s = new Form1Scope())
            {
                App.Click(s.Form, "toolStripButton_GPRefresh");

                Assert.Equal(new[] { "You need to connect to a system before you can refresh Group Policy" }, s.Dialogs.Seen);
            }
        }
    }
}
