using System;
using System.Management;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    class gprefresh
    {
        public gprefresh()
        {
        }
        /// <summary>
        /// Builds a gpupdate command line from the form's checkboxes and starts it on strHost
        /// through WMI Win32_Process.Create. Errors are shown in a message box, not thrown.
        /// </summary>
        public static void refresh(String strHost, String connectUser, String connectPwd, Refresh CurrentForm)
        {
               
            try
            {
                ConnectionOptions op = new ConnectionOptions();

                // An empty user name leaves the connection on the caller's own credentials.
                if (connectUser != "")
                {  
                    // user supplied credentials to execute the refresh - set op to use it
                    op.Username = connectUser;
                    op.Password = connectPwd;
                }

                // Impersonate lets the remote process run under the connecting identity.
                op.Impersonation = ImpersonationLevel.Impersonate;
                ManagementScope src = new ManagementScope(@"\\" + strHost + @"\root\cimv2", op);
                src.Connect();
                ManagementPath path = new ManagementPath(@"\\"+strHost+@"\root\cimv2:Win32_Process");

                // The five-second timeout bounds how long fetching the class definition can block.
                ManagementClass pc = new ManagementClass(src, path, new ObjectGetOptions(null,new System.TimeSpan(0,0,0,5), true));
       
                // Obtain in-parameters for the method
                ManagementBaseObject _params = pc.GetMethodParameters("Create");

                // Add the input parameters.
                // Each Find result is indexed at 0, so the form must contain every named checkbox
                // or an exception reaches the catch below.
                CheckBox force = (CheckBox) CurrentForm.Controls.Find("checkBox_Force", true)[0];
                CheckBox boot  = (CheckBox) CurrentForm.Controls.Find("checkBox_Boot", true)[0];
                CheckBox logoff = (CheckBox) CurrentForm.Controls.Find("checkBox_Logoff", true)[0];
                CheckBox sync = (CheckBox) CurrentForm.Controls.Find("checkBox_Sync", true)[0];
                CheckBox comp = (CheckBox) CurrentForm.Controls.Find("checkBox_TargetComputer", true)[0];
                CheckBox user = (CheckBox) CurrentForm.Controls.Find("checkBox_TargetUser", true)[0];

                String paramList = "";
                // A /Target switch is added only when exactly one box is checked. With both or
                // neither checked, gpupdate refreshes computer and user policy.
                if (!comp.Checked | !user.Checked)
                {   // both targets checked by deafault
                    if (comp.Checked) { paramList += " /Target:Computer";}
                    if (user.Checked) { paramList += " /Target:User"; }
                }
                if (force.Checked) { paramList += " /force"; }
                if (boot.Checked)  { paramList += " /boot";  }
                if (logoff.Checked){ paramList += " /logoff";}
                if (sync.Checked)  { paramList += " /sync";  }

                // echo n produces error parsing command line - use y
                // Then, cmd automatically runs to completion - does not hang
                _params["CommandLine"] = "cmd /c \"echo y|gpupdate" + paramList;
       
                // Success only means the process was created. The message below does not wait for
                // gpupdate to finish. Create reports a failure, such as access denied, as a nonzero
                // ReturnValue rather than as an exception.
                ManagementBaseObject result = pc.InvokeMethod("Create",_params,null);
                if ((uint)result["ReturnValue"] != 0)
                    throw new Exception("Group Policy refresh failed: Win32_Process.Create returned " + result["ReturnValue"]);
                MessageBox.Show("Group Policy refresh delivered successfully", "Policy Manager -- GPO Health Status");
            }        
	        catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Policy Manager -- GPO Health Error");
            }
        }            // end method - refresh()

    }
}
