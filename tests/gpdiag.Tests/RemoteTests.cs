/*
 * Drives connecting to a host that cannot be reached, with and without alternate credentials.
 * Form1Scope takes dialog handlers in the order the dialogs appear: the first answers the ping
 * prompt with Yes, the second fills the credentials dialog and presses a button. After OK, the
 * connect fails with a third message beginning Could not Connect to Host, and the entered user and
 * password stay on the form.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace gpdiag.Tests
{
    public class RemoteTests
    {
        /// <summary>
        /// The .invalid top-level domain is reserved and never resolves, so both the ping and the
        /// connect fail.
        /// </summary>
        const string Unreachable = "gpdiag-unreachable.invalid";
        const string PingPrompt = "Host did not respond to a Ping. Do you want to try connecting anyway?";
        const string CredentialsTitle = "GP Health Reporter -- Alternate Credentials";

        static Action<Form> Credentials(string user, string password, string button)
        {
            return dialog =>
            {
                dialog.Controls["textBox_User"].Text = user;
                dialog.Controls["textBox_Password"].Text = password;
                Dialogs.Press(button)(dialog);
            };
        }

        [Fact]
        public void Connect_UnreachableHostWithCredentials_HandsThemOnAndCannotConnect()
        {
            using (Form1Scope s = new Form1Scope(Dialogs.Press("Yes"), Credentials(@"CONTOSO\admin", "secret", "OK")))
            {
                App.Get<CheckBox>(s.Form, "checkBox_Creds").Checked = true;
                App.Connect(s.Form, Unreachable);

                Assert.Equal(3, s.Dialogs.Seen.Count);
                Assert.Equal(PingPrompt, s.Dialogs.Seen[0]);
                Assert.Equal(CredentialsTitle, s.Dialogs.Seen[1]);
                Assert.StartsWith("Could not Connect to Host.", s.Dialogs.Seen[2]);
                Assert.Equal(@"CONTOSO\admin", s.Form.connectUser);
                Assert.Equal("secret", s.Form.connectPwd);
            }
        }

        [Fact]
        public void Connect_CredentialsWithoutName_KeepTheCurrentIdentity()
        {
            using (Form1Scope s = new Form1Scope(Dialogs.Press("Yes"), Credentials("", "secret", "OK")))
            {
                App.Get<CheckBox>(s.Form, "checkBox_Creds").Checked = true;
                App.Connect(s.Form, Unreachable);

                Assert.StartsWith("Could not Connect to Host.", s.Dialogs.Seen[2]);
                // With no user name entered, connectUser stays empty, while the connect still runs
                // and fails as before.
                Assert.Equal("", s.Form.connectUser);
            }
        }

        [Fact]
        public void Connect_CancelledCredentials_StopTheConnect()
        {
            using (Form1Scope s = new Form1Scope(Dialogs.Press("Yes"), Credentials(@"CONTOSO\admin", "secret", "Cancel")))
            {
                App.Get<CheckBox>(s.Form, "checkBox_Creds").Checked = true;
                App.Connect(s.Form, Unreachable);

                // Cancel ends the connect after the credentials dialog, so no failure message
                // follows.
                Assert.Equal(new[] { PingPrompt, CredentialsTitle }, s.Dialogs.Seen);
            }
        }

        [Fact]
        public void Connect_LocalWithCredentials_RefusesThemAndConnects()
        {
            using (Form1Scope s = new Form1Scope())
            {
                CheckBox creds = App.Get<CheckBox>(s.Form, "checkBox_Creds");
                creds.Checked = true;
                App.Connect(s.Form, "localhost");

                // On localhost, alternate credentials are refused with a message and the box is
                // unchecked, but the connect goes on and adds rows.
                Assert.Equal(new[] { "Can't use alternate credentials on the local system" }, s.Dialogs.Seen);
                Assert.False(creds.Checked);
                Assert.NotEmpty(App.Rows(s.Form));
            }
        }
    }
}
