/*
 * Runs a Group Policy health check against the local computer or a remote one and shows the result
 * twice: as a grouped detail list in listView1 and as an HTML summary in the browser pane.
 * button_Connect_Click does nearly all the work. It saves the typed name, can ask for alternate
 * credentials and impersonate them, reads OS and logon data through WMI, and reads Group Policy
 * state from the target's registry, with GetGPOState and GetExtensionState turning registry
 * subkeys into string tables. It then finds the logged-on user's SID through WMI or LDAP and fills
 * the list row by row, counting warnings and critical errors. Those counts set the health colour
 * and feed GenerateHTMLSummary, whose temp file is loaded into the browser. Fields set during a
 * connect, such as remoteHost, domainOrWorkgroup, CurrentUser, computerName and the credentials,
 * are read later by the GPO settings, RSOP and refresh handlers, so those handlers need a connect
 * first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Management;
using gpdiag.Properties;
using Microsoft.Win32;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.DirectoryServices;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using ADObjPicker;

namespace gpdiag.solnotia.com
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Base path under the target's HKLM. The State, History and Status\GPExtensions subkeys
        /// are opened below it, and the per-user variants put the SID in between, e.g. GPRegKey +
        /// "\\" + SID + "\\History".
        /// </summary>
        private const string GPRegKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Group Policy";
        /// <summary>
        /// Winlogon path whose GPExtensions subkey lists the registered client side extensions by
        /// GUID. It supplies the names stored in ExtensionGuids and, on OS captions that fail the
        /// newer-layout check, the extension status subkeys as well.
        /// </summary>
        private const string GPExtKey = "Software\\Microsoft\\Windows NT\\CurrentVersion\\WinLogon";
       
        //aGPO Extension ID Guid/ name dictionary
        Dictionary<string, string> ExtensionGuids;
        /// <summary>
        /// Alternate credentials for the current connection. Both are cleared at the start of every
        /// connect and set only from Form_Credentials. They are then passed to WMI, the LDAP binds,
        /// impersonation and the Refresh form. An empty connectUser means the current logon
        /// identity is used everywhere.
        /// </summary>
        public string connectUser = "", connectPwd = "";
        /// <summary>
        /// Report window, built anew on each report request from whatever listView1 holds at that
        /// moment.
        /// </summary>
        ReportForm GenReport;

        //OS version string detected on remote machine
        string OSVersion;

        //remote host we will connect to;
        string remoteHost;
        //Name of DC this machine is connected to
        string dcUsed;
	    //Name of domain this machine is a part of
	    string domainOrWorkgroup;
        //GPO Default Network level
        string DNSConnectionSuffix;

        //Hostname of Target
        string computerName;

        //The currently logged on user
        string CurrentUser;

        /// <summary>
        /// Only builds the controls. No connection, registry or settings work happens until
        /// Form1_Load and the Connect button run.
        /// </summary>
        public Form1()
        {
            // Creates the designer controls, hooks their events, and leaves listView1 hidden
            // behind the summary browser.
            InitializeComponent();
        }

        //Load Intro Form, Give user the opportunity to close application
        //Or proceed to the GP Health Reporter
        private void Form1_Load(object sender, EventArgs e)
        {
            // Intro is shown modally before anything else, so the remembered names and the GPMC
            // check below run only after it has been closed.
            Intro IF = new Intro();
            IF.ShowDialog();

            //Load Computers into box
            if (Settings.Default.RememberedNames != null)
            {
                // RememberedNames persists between runs, and each entry becomes a drop-down choice
                // in the computer name box. They are in saved order, oldest first, because
                // button_Connect_Click appends new names at the end.
                foreach (string CompName in Settings.Default.RememberedNames)
                {
                    // Names are added as stored. Duplicates saved by earlier connects show up as
                    // repeated entries.
                    textBox_ComputerName.Items.Add(CompName);
                }
            }

            // GPMC is detected by its GPMGMT.GPM class key under HKEY_CLASSES_ROOT. The GPO
            // settings and RSOP handlers create GPMGMTLib.GPM objects, so they depend on this
            // registration.
            using (RegistryKey GPOpenRegKey = Registry.ClassesRoot.OpenSubKey("GPMGMT.GPM"))
            {
                // A null key means the class is not registered on this machine, whatever the state
                // of the target computer.
                if (GPOpenRegKey == null)
                {
                    MessageBox.Show("GPMC is either not installed or not correctly installed.\nPlease Install and try again.");
                    // Application.Exit asks the message loop to close all forms. This handler
                    // still finishes returning first, and the using block disposes nothing because
                    // the key is null.
                    Application.Exit();
                }
            }
        }

        //Shows Settings Report if clicked on GPO Name, shows explanation of Problem Flags
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Shows a wait cursor while the GPMC search and report generation run. It is reset at
            // the end only on the normal path; the catch returns right after its message.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // ItemSelectionChanged fires for deselection as well. Only the row that has just
                // become selected is acted on.
                if (e.IsSelected)
                {
                    // Rows are recognised by their label text, not by style, so any "GPO Display
                    // Name" row, domain or local, starts a GPMC search. The GPO's name is in
                    // SubItems[1], the Status column.
                    if (e.Item.Text == "GPO Display Name")
                    {
                        //To show GP Settings Report
                        GPMGMTLib.GPM GPSettingsGPM = new GPMGMTLib.GPM();
                        // domainOrWorkgroup comes from Win32_ComputerSystem.Domain during the last
                        // connect, so the search runs in the target's domain, not the admin's. If
                        // GPMC cannot open that domain, the catch shows its message.
                        GPMGMTLib.IGPMDomain GPSettingsGPMDomain = GPSettingsGPM.GetDomain(domainOrWorkgroup, "", 0);

                        //search for the GPO on the target's domain - search parameter is display name
                        GPMGMTLib.GPMSearchCriteria GPSettingsGPMSearchCriteria = GPSettingsGPM.CreateSearchCriteria();
                        // Exact match on display name. If several GPOs share the name, only the
                        // one taken below is reported.
                        GPSettingsGPMSearchCriteria.Add(GPMGMTLib.GPMSearchProperty.GPODisplayName, GPMGMTLib.GPMSearchOperation.opEquals, e.Item.SubItems[1].Text);

                        //Perform search                                                                  
                        GPMGMTLib.GPMGPOCollection GPSettingsGPMGPOCollection = GPSettingsGPMDomain.SearchGPOs(GPSettingsGPMSearchCriteria);

                        //Make sure we found a GPO object
                        if (GPSettingsGPMGPOCollection.Count == 0)
                            return;


                        // Only the item at index 1 of the search results is used. The zero-count
                        // check above returns first, so an empty result never gets here.
                        GPMGMTLib.GPMGPO objGPMGPO = (GPMGMTLib.GPMGPO)GPSettingsGPMGPOCollection[1];
                        //provides heterogenous environment support, so that tool is source (GPC) server agnostic
                        string GPSettingsReportPath = System.Environment.ExpandEnvironmentVariables("%temp%") + "\\TempGPOReport.HTML";

                        //Generate report to temp directory
                        objGPMGPO.GenerateReportToFile(GPMGMTLib.GPMReportType.repHTML, GPSettingsReportPath);

                        //Show it
                        gpsettings gpsettingsform = new gpsettings();
                        // gpsettings must contain a WebBrowser named webBrowser_GPSettings. Find
                        // searches nested controls too; if none is found, indexing [0] throws and
                        // the catch shows the message.
                        WebBrowser GPSettingsWebBrowser = (WebBrowser)gpsettingsform.Controls.Find("webBrowser_GPSettings", true)[0];
                        // The report file in %temp% is overwritten on every click, so the window
                        // shows the GPO clicked last.
                        Uri GPSettingsUri = new Uri(GPSettingsReportPath);
                        GPSettingsWebBrowser.Url = GPSettingsUri;

                        // The title carries the GPO name, so several settings windows opened one
                        // after another can be told apart.
                        gpsettingsform.Text = "GP Health Reporter -- Settings Report for GPO: " + e.Item.SubItems[1].Text;
                        gpsettingsform.Show();
                    }
                    // Yellow and Red are the two shades the Connect handler puts on flagged label
                    // cells. This test therefore picks rows with a problem flag, independently of
                    // the GPO-name test above.
                    if (e.Item.BackColor == Color.Yellow | e.Item.BackColor == Color.Red)
                    {
                        // Assist opens at the main form's position. Its two text controls are
                        // filled from moreInfo.xml before it is shown modally.
                        Assist GPHA = new Assist();
                        GPHA.Location = this.Location;
                        System.Xml.XmlReaderSettings GPHSettings = new System.Xml.XmlReaderSettings();
                        // Fragment conformance lets moreInfo.xml have several top-level elements.
                        // Skipping whitespace makes the Read() after the attribute land directly
                        // on the resolution element.
                        GPHSettings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                        GPHSettings.IgnoreWhitespace = true;

                        // moreInfo.xml is read from the program folder. If it is missing, the
                        // exception reaches the catch and no Assist window is shown.
                        using (System.Xml.XmlReader GPHReader = System.Xml.XmlReader.Create(Application.StartupPath + "\\moreInfo.xml",GPHSettings))
                        {
                            while (GPHReader.Read())
                            {
                                if (GPHReader.NodeType == System.Xml.XmlNodeType.Element && GPHReader.Name == "Category")
                                {
                                    // Attributes of each Category element are scanned in document
                                    // order. The attribute holding the problem text must come
                                    // right after the one that matched.
                                    while (GPHReader.MoveToNextAttribute())
                                    {
                                        // Matching is exact or by prefix, so rows with a value
                                        // appended still match. For example, "GPO Version Number
                                        // Found on DC: DC1" matches a category value "GPO Version
                                        // Number Found on DC".
                                        if (GPHReader.Value == e.Item.Text | e.Item.Text.StartsWith(GPHReader.Value))
                                        {
                                            // Moves to the attribute after the match, whose value
                                            // becomes the problem description.
                                            GPHReader.MoveToNextAttribute();
                                            GPHA.Controls["textBox_Problem"].Text = GPHReader.Value;
                                            // Read() leaves the attributes for the next node,
                                            // which should be the resolution element;
                                            // ReadElementContentAsString returns its text.
                                            GPHReader.Read();
                                            GPHA.Controls["richTextBox_Resolution"].Text = GPHReader.ReadElementContentAsString();
                                            // break leaves only the attribute loop. The outer loop
                                            // keeps reading the file, so a later matching Category
                                            // overwrites these texts.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    // Shown even when no Category matched, in which case the text boxes keep
                    // whatever Assist sets itself.
                    GPHA.ShowDialog();
                    }
                }
            }
            catch(Exception ex)
            {
                // Any failure from GPMC, the report file or moreInfo.xml ends here. The wait
                // cursor is left as it is.
                MessageBox.Show(ex.Message, "GP Health Reporter");
                return;
            }
            Cursor.Current = Cursors.Default;
        }

        //Does all the work to read GP status, impersonates computer (and user, when applicable) to query remote registry and relative root\cimv2 
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name ="FullTrust")]
        private void button_Connect_Click(object sender, EventArgs e)
        {
            //Make sure 0 - 10 computers are remembered, no more than 10     
            if (Settings.Default.RememberedNames.Count == 10)
            {
                // With ten names stored, the oldest (index 0) is dropped from both the settings
                // list and the combo before the new name is added, so the count stays at ten. The
                // typed text is saved first because removing an item can change it.
                string typedName = textBox_ComputerName.Text;
                Settings.Default.RememberedNames.RemoveAt(0);
                textBox_ComputerName.Items.RemoveAt(0);
                // Mono's ComboBox changes its text when an item before the selected one is removed.
                textBox_ComputerName.Text = typedName;
                // Appended at the end, so index 0 is always the oldest entry. A name already in
                // the list is added again.
                Settings.Default.RememberedNames.Add(textBox_ComputerName.Text);
                Settings.Default.Save();
                textBox_ComputerName.Items.Add(textBox_ComputerName.Text);
            }
            else
            {
                // Below ten entries the name is just appended and saved. Both branches run before
                // any validation of the name below.
                Settings.Default.RememberedNames.Add(textBox_ComputerName.Text);
                Settings.Default.Save();
                textBox_ComputerName.Items.Add(textBox_ComputerName.Text);
            }
 
            // Credentials from an earlier connect are cleared, so they are used again only if the
            // user asks for them this time.
            connectUser = "";
            connectPwd = "";

            // Clearing and refreshing empties the visible list before the slow WMI and registry
            // reads start.
            listView1.Items.Clear();
            listView1.Refresh();

            // Resets the health indicator to neutral. It turns green or red only at the end, and
            // only when highlighting is on.
            label_HealthColor.BackColor = SystemColors.Control;

            //Loopback processing state of the computer
            string LoopbackState = "";
            //Fast Logon Optimization state of the computer
            string FastLogonState = "";

            // The impersonation context and token are set only on the alternate-credentials path.
            // They are released after the registry reads on success, or in the catch.
            WindowsImpersonationContext newContext = null;
            IntPtr userToken = new System.IntPtr(0);

            // remoteHost keeps the typed name for later handlers, e.g. as the RSOP report's
            // LoggingComputer.
            remoteHost = textBox_ComputerName.Text;

            //workstation(without leading 2 slashes)  or localhost == local machine
            bool isLocalMachine=false;
            
            // An empty name returns before the wait cursor is set and before any connection
            // attempt.
            if (remoteHost == "")
            {
                MessageBox.Show("You must enter a computer name!", "GP Health Reporter Error");
                return;
            }

            //Used later to retrieve Fast Logon Optimization and User Policy Mode settings
            RegistryKey GPOpenRegKey;
            // The comparison ignores case, so typing "pc01" on a machine whose COMPUTERNAME is
            // "PC01" counts as local. An IP address or fully qualified name of the same machine
            // does not, and goes down the remote path.
            string LocalMachineName = System.Environment.ExpandEnvironmentVariables("%computername%");
            //See whether user wants to target the local machine
            //Connecting to self is special case whereby there is no need to use remote processing
            if (remoteHost.ToLower() == LocalMachineName.ToLower() | remoteHost.ToLower() == "localhost")
            {
                isLocalMachine = true;
                // Alternate credentials are refused for the local machine. The box is unticked and
                // the connect goes on as the current user.
                if (checkBox_Creds.Checked == true)
                {
                    MessageBox.Show("Can't use alternate credentials on the local system", "GP Health Reporter Error");
                    checkBox_Creds.Checked = false;
                }
                
            }

            // Wait cursor for the ping, WMI and registry work. On success it is reset after the
            // summary is loaded.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                //Try to ping host to see if its online, offer user the opportunity to continue even though ping failed (in most cases, admins willl have ping disabled on their systems)
                if (!isLocalMachine && !pingHost(textBox_ComputerName.Text) && MessageBox.Show("Host did not respond to a Ping. Do you want to try connecting anyway?", "GP Health Reporter Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    // Reached only for a remote host that did not answer the ping after the user
                    // chose No. The && chain short-circuits, so local targets are never pinged and
                    // a host that answers never causes a prompt.
                    return;
                }

                //Ask for alternate credentials when connecting to a remote machine
                if (!isLocalMachine && checkBox_Creds.Checked == true)
                {
                    // Cancel aborts the connect. OK with m_connectUser null leaves connectUser
                    // empty, and the connect goes on with the current identity.
                    Form_Credentials CredForm = new Form_Credentials();
                    if(CredForm.ShowDialog() == DialogResult.Cancel)
                        return;

                    // Only credentials actually entered are copied. connectUser then drives every
                    // later choice between alternate and current identity.
                    if (CredForm.m_connectUser != null)
                    {
                        connectUser = CredForm.m_connectUser;
                        connectPwd = CredForm.m_connectPwd;
                    }
                }
                   
                //If no alternate creds user will be logged on user
                CurrentUser = "";

                //To determine what user logged on to remote computer
                String SID = "";

                //To connect to remote machine's WMI
                //use alternate creds if given
                ConnectionOptions StartConnection = new ConnectionOptions();
                // WMI gets a user name and password only when alternate credentials were given.
                // Otherwise the process identity is used.
                if (connectUser != "")
                {
                    StartConnection.Username = connectUser;
                    StartConnection.Password = connectPwd;
                }
                // The Impersonate level lets the WMI provider on the target act as the caller when
                // it reads data for these queries.
                StartConnection.Impersonation = System.Management.ImpersonationLevel.Impersonate;

                //Pull OS Information from Target, Retrieve computername, use that to get SID
                ManagementScope StartScope=null;
                //choose loopback or machine name
                if (isLocalMachine)
                {
                    // The local path has no server part. The remote path for host "PC01" becomes
                    // "\\PC01\root\cimv2".
                    StartScope = new ManagementScope("\\root\\cimv2", StartConnection);
                }
                else
                {
                    StartScope = new ManagementScope("\\\\" + remoteHost + "\\root\\cimv2", StartConnection);
                }
                // Connect throws when the host is unreachable or access is refused. The outer
                // catch turns the common messages into friendlier text.
                StartScope.Connect();


                // Win32_OperatingSystem supplies the build number, caption, service pack and the
                // target's own computer name.
                ObjectQuery StartObjOquery = new ObjectQuery("Select * From Win32_OperatingSystem");
                ManagementObjectSearcher StartObjOsearcher = new ManagementObjectSearcher(StartScope, StartObjOquery);
                ManagementObjectCollection StartObjOsearcherCollection = StartObjOsearcher.Get();
                //Also use the win32 operating system CImv2 to get build number, we will stop if executing on win2k
                String OSBuild="";
                // Only the first instance is read, because of the break at the end of the body.
                foreach (ManagementObject o in StartObjOsearcherCollection)
                {
                    OSBuild = o["BuildNumber"].ToString();
                    // Build 2195 ends the connect with a message. The return happens inside the
                    // try, before any impersonation, so there is nothing to undo.
                    if (OSBuild == "2195")
                    {
                        MessageBox.Show("Target Machine is Windows 2000. This version of the OS is not supported.", "Error!");
                        return;
                    }
                    // OSVersion is the caption plus the service pack text when present, e.g.
                    // "<caption>, Service Pack 1". Later checks search this text for "Server" and
                    // for OS names to pick registry layouts.
                    OSVersion = o["Caption"].ToString();
                    if (o["CSDVersion"] != null)
                    {
                        OSVersion = OSVersion +", "+o["CSDVersion"].ToString();
                    }
                    // CSName is compared later with the authority part of the logged-on user's
                    // name, to tell local accounts from domain ones.
                    computerName = o["CSName"].ToString();
                    break;
                }
            
                //Impersonate the alternate user as well, so that remote registry access uses those credentials
                if (connectUser != "")
                {
                    // "DOMAIN\admin" splits into ["DOMAIN", "admin"], so the last element is the
                    // user and the first the domain when there is more than one.
                    String[] UserInfo = connectUser.Split('\\');

                    try
                    {
                        // Impersonation starts only after the first WMI query, which already
                        // carries the credentials in ConnectionOptions. With it active, the remote
                        // registry reads that follow run as that user. A name with no domain
                        // part, such as user@domain, goes whole with a null domain.
                        if (Impersonate.LogonUser(UserInfo[UserInfo.Length - 1], UserInfo.Length > 1 ? UserInfo[0] : null, connectPwd, 9,
                            3, ref userToken) == false)
                        {
                            // A false return ends the connect here. No impersonation context
                            // exists yet, so there is nothing to undo.
                            MessageBox.Show("Attempt to use Alternate Credentials Failed", "GP Health Reporter Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
                            return;
                        }

                        //attach the windows identity to the token, which will allow us to impersonate the user
                        newContext = new WindowsIdentity(userToken).Impersonate();
                    }
                    catch (Exception)
                    {
                        // Anything acquired before the exception, the context or the token, is
                        // released before returning, so the method never exits while
                        // impersonating.
                        MessageBox.Show("Attempt to use Alternate Credentials Failed", "GP Health Reporter Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        if (newContext != null)
                            newContext.Undo();
                        if (!(userToken == IntPtr.Zero))
                            Impersonate.CloseHandle(userToken);
                        return;
                    }
                }

                //choose loopback or remote machine's regkey
                if (isLocalMachine)
                {
                    // The local machine uses this process's HKLM. A remote target's HKLM is opened
                    // over the network, running as the impersonated user when alternate
                    // credentials are active.
                    GPOpenRegKey = Registry.LocalMachine;
                }
                else
                {
                    GPOpenRegKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, remoteHost);
                }
                //below 2 both Exist on SP2 machines (Win2k3 and XP), but only the Winlogon one gets updated...
                RegistryKey LastTime = GPOpenRegKey.OpenSubKey(GPRegKey + "\\State");
                // History may be absent, and it is null-checked before use. State and its Machine
                // subkey are used without a check, so if either is missing the exception goes to
                // the outer catch.
                RegistryKey LastTimeAlt = GPOpenRegKey.OpenSubKey(GPRegKey + "\\History");
                // The Machine subkey under State holds the computer-side values read below:
                // SlowLink, Site-Name, Distinguished-Name, the refresh modes and reasons, and the
                // link and GPO lists read by GetGPOState.
                RegistryKey LastTimeMachine = LastTime.OpenSubKey("Machine");

                //Register List of installed extensions
                ExtensionGuids = new Dictionary<string, string>();
                RegistryKey CheckExt;
                // Each subkey name is an extension GUID. The dictionary filled here is read by
                // GetExtensionState, so it must be complete before the two calls to that method
                // below.
                RegistryKey GPOExt = GPOpenRegKey.OpenSubKey(GPExtKey + "\\GPExtensions");
                foreach (string Ext in GPOExt.GetSubKeyNames())
                {
                    string ExtName;
                    //we assign the Old CSE, as it does not seem to have a friendly Name in the registration
                    if (String.Compare(Ext, "{35378EAC-683F-11D2-A89A-00C04FBBCFA2}", true) == 0)
                    {
                        // One GUID gets a fixed name. String.Compare with ignoreCase true matches
                        // it in any letter case.
                        ExtName = "Registry";
                    }
                    else
                    {
                        // Every other extension takes its key's default value as its name. A
                        // missing default gives "", and GetExtensionState then shows an empty
                        // extension name.
                        CheckExt = GPOExt.OpenSubKey(Ext);
                        if(CheckExt.GetValue("") == null)
                            ExtName ="";
                        else
                            ExtName = CheckExt.GetValue("").ToString();
                    }

                    // ExtensionGuids is rebuilt on every connect from the target's registry, so
                    // names never carry over from an earlier host.
                    ExtensionGuids.Add(Ext, ExtName);

                }

                // Without a History key both values stay empty. The same null key is later handed
                // to GetExtensionState for the computer.
                if (LastTimeAlt != null)
                {
                    if (LastTimeAlt.GetValue("DCName") != null)
                        dcUsed = LastTimeAlt.GetValue("DCName").ToString();
                    else
                        dcUsed = "";

                    if (LastTimeAlt.GetValue("NetworkName") != null)
                        DNSConnectionSuffix = LastTimeAlt.GetValue("NetworkName").ToString();
                    else
                        DNSConnectionSuffix = "";
                }
                else
                {
                    dcUsed = "";
                    DNSConnectionSuffix = "";
                }


                // Win32_ComputerSystem gives the domain or workgroup name and the interactive
                // user, if any. The same StartScope and credentials are reused.
                ObjectQuery objOquery = new ObjectQuery("Select * From Win32_ComputerSystem");
                ManagementObjectSearcher objOsearcher = new ManagementObjectSearcher(StartScope, objOquery);

                foreach (ManagementObject o in objOsearcher.Get())
                {
                    // A missing Domain gives "". The GPO settings handler later uses this value to
                    // open the GPMC domain.
                    if (o["Domain"] != null)
                        domainOrWorkgroup = o["Domain"].ToString();
                    else
                        domainOrWorkgroup = "";
                    if (o["UserName"] != null)
                    {
                        // With no interactive user, UserName is null and CurrentUser and SID both
                        // stay "". Every user section below is then skipped.
                        CurrentUser = o["UserName"].ToString();
                        // "DOMAIN\someuser" splits into the authority at index 0 and the account
                        // at index 1. The authority chooses between the local WMI lookup and the
                        // LDAP lookup.
                        string[] UserName = CurrentUser.Split('\\');

                        //A local account: look up its SID through WMI
                        if (UserName[0] == computerName)
                        {
                            //To connect to remote machine's WMI
                            String StartPath = "\\\\" + remoteHost + "\\root\\cimv2";
                            //choose loopback or machine name
                            ManagementScope scope;
                            // Same local-or-remote choice as the first scope, built again with the
                            // same connection options.
                            if (isLocalMachine)
                            {
                                scope = new ManagementScope("\\root\\cimv2", StartConnection);
                            }
                            else
                            {
                                scope = new ManagementScope(StartPath, StartConnection);
                            }
                            scope.Connect();
                            // Win32_Account is enumerated until Caption exactly equals
                            // CurrentUser, e.g. "PC01\localadmin". No match leaves SID empty, so
                            // the user sections are skipped.
                            ObjectQuery ObjOquery = new ObjectQuery("Select * From Win32_Account");
                            ManagementObjectSearcher ObjOsearcher = new ManagementObjectSearcher(scope, ObjOquery);
                            foreach (ManagementObject Ob in ObjOsearcher.Get())
                            {
                                if (Ob["Caption"].ToString() == CurrentUser)
                                {
                                    SID = Ob["SID"].ToString();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            //Then we must go to AD, connecting to the target domain to retrieve the user's SID.
                            //For this, we need Distinguished Name, AD LDAP connect, search for user's object DistinguishedName, get user's
                            //object, and use objectSID to locate the SID
                            String distinguishedName = "";
                            if (connectUser != "")
                            {
                                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + UserName[0], connectUser, connectPwd))
                                {
                                    distinguishedName = entry.Properties["distinguishedName"][0].ToString();
                                }
                            }
                            else
                            {
                                using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + UserName[0]))
                                {
                                    distinguishedName = entry.Properties["distinguishedName"][0].ToString();
                                }
                            }
                            // For "DOMAIN\someuser" the filter is "(sAMAccountName=someuser)". The
                            // account name is inserted exactly as it came from WMI.
                            String DS_Query = "(sAMAccountName=" + UserName[1] + ")";

                            if (distinguishedName != "")
                            {
                                if (connectUser != "")
                                {
                                    using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + distinguishedName, connectUser, connectPwd))
                                    {
                                        // Only objectSID is loaded. The search covers the whole
                                        // subtree under the bound root, and FindOne returns the
                                        // first match or null.
                                        DirectorySearcher dSearcher = new DirectorySearcher(entry, DS_Query, new string[] { "objectSID" });
                                        dSearcher.SearchScope = SearchScope.Subtree;
                                        SearchResult results = dSearcher.FindOne();
                                        // As below, no account found leaves SID empty.
                                        Byte[] retVal = results != null ? (Byte[])results.Properties["objectSID"][0] : null;

                                        if (retVal != null)
                                        {
                                            // SecurityIdentifier turns the binary SID, starting at
                                            // offset 0, into its "S-1-..." string form. That
                                            // string is the name of the user's subkeys under State
                                            // and Group Policy.
                                            SecurityIdentifier SI = new SecurityIdentifier(retVal, 0);
                                            SID = SI.ToString();
                                        }
                                        else
                                        {
                                            SID = "";
                                        }

                                    }
                                }
                                else
                                {
                                    // Same search without explicit credentials, bound as the
                                    // current or impersonated identity.
                                    using (DirectoryEntry entry = new DirectoryEntry("LDAP://" + distinguishedName))
                                    {
                                        DirectorySearcher dSearcher = new DirectorySearcher(entry, DS_Query, new string[] { "objectSID" });
                                        dSearcher.SearchScope = SearchScope.Subtree;
                                        SearchResult results = dSearcher.FindOne();

                                        // A missing account leaves SID empty, which hides every
                                        // user-specific row below.
                                        if (results != null)
                                        {
                                            Byte[] retVal = (Byte[])results.Properties["objectSID"][0];
                                            if (retVal != null)
                                            {
                                                SecurityIdentifier SI = new SecurityIdentifier(retVal, 0);
                                                SID = SI.ToString();
                                            }
                                            else
                                            {
                                                SID = "";
                                            }
                                        }
                                        else
                                        {
                                            SID = "";
                                        }

                                    }
                                }
                            }
                        }
                        
                    }

                }
                
                //If not present, Fast Logon Optimization is treated as enabled, except on server OSes
                RegistryKey Winlogon = GPOpenRegKey.OpenSubKey("Software\\Policies\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon");
                // SyncForegroundPolicy is read as text. The default text is returned only when the
                // value is absent from the key.
                if (Winlogon != null)
                {
                    FastLogonState = Winlogon.GetValue("SyncForegroundPolicy", "Fast Logon Optimization is Enabled").ToString();
                    if (FastLogonState != "Fast Logon Optimization is Enabled")
                    {
                        // "1" gives the disabled text. Any other stored value, e.g. "0", gives the
                        // enabled text, which the list later flags.
                        if (FastLogonState == "1")
                            FastLogonState = "Fast Logon Optimization has been disabled";
                        else
                            FastLogonState = "Fast Logon Optimization is Enabled";
                    }
                }
                else
                {
                    // The policy key is absent altogether: a caption containing "Server" gives the
                    // disabled text, any other caption the enabled text.
                    if (OSVersion.IndexOf("Server") != -1)
                    {
                        FastLogonState = "Fast Logon Optimization has been disabled";
                    }
                    else
                        FastLogonState = "Fast Logon Optimization is Enabled";
                }

                RegistryKey UPMSystem = GPOpenRegKey.OpenSubKey("Software\\Policies\\Microsoft\\Windows\\System");
                
                if (UPMSystem!=null)
                {
                    // UserPolicyMode is read as text, with the not-enabled text as the default
                    // when the value is missing.
                    LoopbackState = UPMSystem.GetValue("UserPolicyMode", "Loopback is Not Enabled").ToString();
                    if (LoopbackState != "Loopback is Not Enabled")
                    {
                        // "1" gives merge mode. Any other stored value, e.g. "2", gives the
                        // replace text. Both are flagged later as non-default.
                        if (LoopbackState == "1")
                            LoopbackState = "Loopback Merge Mode is Enabled";
                        else
                            LoopbackState = "Loopback Replace Mode is Enabled";
                    }

                }
                else
                    LoopbackState = "Loopback is Not Enabled";

                //Slow Link Detected in Machine or User Context, as applicable
                bool SLDetectedUser=false;
                bool SLDetectedCmptr;
                // SlowLink is read without a default. A stored "1" makes the computer slow-link
                // row read True.
                if (LastTimeMachine.GetValue("SlowLink").ToString() == "1")
                {
                    SLDetectedCmptr = true;
                }
                else
                {
                    SLDetectedCmptr = false;
                }
                //Only when the user is logged on will this appear
                if (SID != "")
                {
                    // The user's values live in the State\<SID> subkey. Here a missing SlowLink
                    // defaults to "" and reads as false.
                    RegistryKey LastTimeUser = LastTime.OpenSubKey(SID);
                    if (LastTimeUser.GetValue("SlowLink", "").ToString() == "1")
                    {
                        SLDetectedUser = true;
                    }
                    else
                    {
                        SLDetectedUser = false;
                    }
                }
                string CompSiteName = "";
                string UserSiteName = "";
                string CompAccountLDAPPath = "";
                string UserAccountLDAPPath = "";

                // Empty or missing computer site and DN are shown as "None". The user's
                // equivalents below stay empty instead.
                if (LastTimeMachine.GetValue("Site-Name", "").ToString() == "")
                    CompSiteName = "None";
                else
                    CompSiteName = LastTimeMachine.GetValue("Site-Name").ToString();

                if (LastTimeMachine.GetValue("Distinguished-Name", "").ToString() == "")
                    CompAccountLDAPPath = "None";
                else
                    CompAccountLDAPPath = LastTimeMachine.GetValue("Distinguished-Name", "").ToString();
                
                // Read only when a SID was found. A missing value gives "", shown as a blank
                // status.
                if (SID != "")
                {
                    RegistryKey LastTimeUser = LastTime.OpenSubKey(SID);
                    UserSiteName = LastTimeUser.GetValue("Site-Name", "").ToString();
                    UserAccountLDAPPath = LastTimeUser.GetValue("Distinguished-Name", "").ToString();
                
                }

                //Below splits out the Machine and User Time sets and calculations depending on parent user, cmptr keys
                //Only read fx user vals if user is logged on

                 string[] Times = gptime.GetTime(LastTime, GPOpenRegKey, SID, CurrentUser);
             

                //Get Refresh Type, method and related values

                string CompPrevRefreshMode;
                string CompNextRefreshMode;
                string CompPrevRefreshReason;
                string CompNextRefreshReason;
             
                
                string UserPrevRefreshMode="";
                string UserNextRefreshMode="";
                string UserPrevRefreshReason="";
                string UserNextRefreshReason="";

                // Registry DWORDs are cast to int and then to the enums. A missing value gives 0,
                // i.e. Unknown or NoNeedForSync. A value outside the enum prints as its number,
                // e.g. 9 gives "9". A non-DWORD value makes the cast throw into the outer catch.
                CompPrevRefreshMode = ((RModes)((int)LastTimeMachine.GetValue("PrevRefreshMode", 0))).ToString();
                CompNextRefreshMode = ((RModes)((int)LastTimeMachine.GetValue("NextRefreshMode", 0))).ToString();
                CompPrevRefreshReason = ((RReasons)((int)LastTimeMachine.GetValue("PrevRefreshReason", 0))).ToString();
                CompNextRefreshReason = ((RReasons)((int)LastTimeMachine.GetValue("NextRefreshReason", 0))).ToString();
                
                if (SID != "")
                {
                    RegistryKey LastTimeUser = LastTime.OpenSubKey(SID);

                    // Same decoding for the user's State\<SID> key. Without a SID these stay ""
                    // and are never shown.
                    UserPrevRefreshMode = ((RModes)((int)LastTimeUser.GetValue("PrevRefreshMode", 0))).ToString();
                    UserNextRefreshMode = ((RModes)((int)LastTimeUser.GetValue("NextRefreshMode", 0))).ToString();
                    UserPrevRefreshReason = ((RReasons)((int)LastTimeUser.GetValue("PrevRefreshReason", 0))).ToString();
                    UserNextRefreshReason = ((RReasons)((int)LastTimeUser.GetValue("NextRefreshReason", 0))).ToString();
                }

                
                //retrieve GPO State Information
                string[,] CompGPOList = GetGPOState(LastTimeMachine, "Computer");
                // Stays null when there is no SID. It is read only inside blocks guarded by the
                // same SID test.
                string[,] UserGPOList = null;
                if (SID != "")
                {
                    RegistryKey LastTimeUser = LastTime.OpenSubKey(SID);
                    UserGPOList = GetGPOState(LastTimeUser, "User " + CurrentUser);
                
                }
                
                //This key lets us know whether certain policies/ settings are enabled in a scope outside of the default.
				RegistryKey UserPolicy;
				// Policies\...\Group Policy holds per-extension subkeys with processing options.
				// If the key is null, GetExtensionState leaves columns 9 to 11 null and those rows
				// are omitted.
				UserPolicy = GPOpenRegKey.OpenSubKey("Software\\Policies\\Microsoft\\Windows\\Group Policy");

                string[,] CmptrExtensionStateList = null;
                string[,] UsrExtensionStateList = null;

                // The caption is tested by substring. A caption containing "Windows 7", for
                // instance, switches to Status\GPExtensions; otherwise GPOExt stays the Winlogon
                // GPExtensions key opened earlier.
                if (OSVersion.IndexOf("Vista") != -1 | OSVersion.IndexOf("2008") != -1 | OSVersion.IndexOf("Windows 7") != -1 | OSVersion.IndexOf("Windows 8") != -1 | OSVersion.IndexOf("Windows 2012") != -1 | OSVersion.IndexOf("Windows 10") != -1 | OSVersion.IndexOf("Server 2016") != -1)
                {
                    //2.0 Style
                    GPOExt = GPOpenRegKey.OpenSubKey(GPRegKey + "\\Status\\GPExtensions");
                }
                // Computer history comes from the History key already opened as LastTimeAlt,
                // which also supplied dcUsed and the DNS suffix. Without that key, GetExtensionState
                // returns the one-cell "No Extension History Information Found" array, as it does
                // for the user.
                CmptrExtensionStateList = GetExtensionState(LastTimeAlt, GPOExt, UserPolicy, "Computer");

                //User extension history
                RegistryKey UserGPOExt = GPOpenRegKey.OpenSubKey(GPRegKey + "\\" + SID + "\\History");

                // Same layout choice for the user: Status\<SID>\GPExtensions on matching captions,
                // otherwise Winlogon\<SID>\GPExtensions.
                if (OSVersion.IndexOf("Vista") != -1 | OSVersion.IndexOf("2008") != -1 | OSVersion.IndexOf("Windows 7") != -1 | OSVersion.IndexOf("Windows 8") != -1 | OSVersion.IndexOf("Windows 2012") != -1 | OSVersion.IndexOf("Windows 10") != -1 | OSVersion.IndexOf("Server 2016") != -1)
                {
                    //2.0 Style
                    GPOExt = GPOpenRegKey.OpenSubKey(GPRegKey + "\\Status\\" + SID + "\\GPExtensions");
                }
                else
                {
                    GPOExt = GPOpenRegKey.OpenSubKey(GPExtKey + "\\" + SID + "\\GPExtensions");
                }
                // The history and status keys chosen above, plus UserPolicy, give the user's
                // extension table. The table is shown only when a SID was found.
                UsrExtensionStateList = GetExtensionState(UserGPOExt, GPOExt, UserPolicy, "User");
                
                //Close Impersonation Contexts (if Alt creds set up)
                if (!(newContext == null))
                {
                    // Impersonation ends here, after every remote registry read and before the
                    // list is built. Nothing after this point reads the target.
                    newContext.Undo();
                    if (!(userToken == IntPtr.Zero))
                        Impersonate.CloseHandle(userToken);
                }  

                //Build Key Counters
                Font linkFont = new Font("Segoe UI", 11, FontStyle.Underline);
                
                //Total of critical errors, used to determine whether to turn the health indicator red or not
                int TotalCrit = 0;

                //These are used to produce the HTML summary of the assessment results

                //Count Problems
                int CompWarn = 0, UserWarn = 0;
                //Count Problems with GPO Info
                int CGPOWarn = 0, UGPOWarn = 0;
                // Every critical counter is raised together with TotalCrit, while warnings never
                // touch TotalCrit. Only critical findings can turn the indicator red.
                int CGPOCrit = 0, UGPOCrit = 0;

                //Count Problems with Client-Side Extension Data
                int CMPWarn = 0, UMPWarn = 0;
                // CMP and UMP count findings in the extension tables. Only the critical ones add
                // to TotalCrit.
                int CMPCrit = 0, UMPCrit = 0;


                //This is used as the index into the list view ,will be incremented as we add Labels/Items
                int p = 0;

                //Populate List
                listView1.Items.Add("Computer Name").Group = listView1.Groups["listViewGroupGeneral"];
                // p holds the index of the row just added. Each label row is added and then filled
                // through Items[p++].SubItems.Add, so p must equal that row's index. A row added
                // without its matching p++ would shift every later value into the wrong row.
                this.listView1.Items[p++].SubItems.Add(computerName);
                listView1.Items.Add("Operating System Version").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(OSVersion);
                listView1.Items.Add("Domain or Workgroup computer belongs to").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(domainOrWorkgroup);
                listView1.Items.Add("DC last used for GP Processing").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(dcUsed);

                listView1.Items.Add("Computer's AD Site").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(CompSiteName);
                listView1.Items.Add("Computer's AD Distinguished Name").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(CompAccountLDAPPath);
            
                listView1.Items.Add("DNS Connection Suffix last used for GP Processing").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(DNSConnectionSuffix);

                
                
                //show machine versions of each flag, flagged ones get !!! in the third column
                listView1.Items.Add("Fast Logon Optimization").Group = this.listView1.Groups["listViewGroupGeneral"];
                // FastLogonState is always one of the two texts set above. Every state other
                // than disabled is flagged and counted in CompWarn. With highlighting off, the row
                // is added plain and nothing is counted.
                if (FastLogonState != "Fast Logon Optimization has been disabled" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                {
                    // The flag pattern: colour the label cell, add the value, switch the label to
                    // the bold font, put "!!!" in the Flagged column, then count it. Yellow and
                    // red cells are what make a row clickable for an explanation.
                    listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                    listView1.Items[p].SubItems.Add(FastLogonState);
                    // new Font(linkFont, Bold) replaces linkFont's style, so flagged labels are bold
                    // without underline. The red rows pass Bold | Underline to keep the underline.
                    listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                    this.listView1.Items[p++].SubItems.Add("!!!");
                    CompWarn++;
                }
                else
                    this.listView1.Items[p++].SubItems.Add(FastLogonState);

                this.listView1.Items.Add("Loopback State").Group = this.listView1.Groups["listViewGroupGeneral"];
                // Loopback is flagged whenever either mode is enabled, and counted as a computer
                // warning.
                if (LoopbackState != "Loopback is Not Enabled" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                {
                    listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                    listView1.Items[p].SubItems.Add(LoopbackState);
                    listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                    this.listView1.Items[p++].SubItems.Add("!!!");
                    CompWarn++;
                }
                else
                    this.listView1.Items[p++].SubItems.Add(LoopbackState);

                this.listView1.Items.Add("Slow Link detected by Computer during last GP Processing?").Group = this.listView1.Groups["listViewGroupGeneral"];
                // A detected computer slow link is a warning, not a critical error.
                if (SLDetectedCmptr & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                {
                    listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                    listView1.Items[p].SubItems.Add(SLDetectedCmptr.ToString());
                    listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                    this.listView1.Items[p++].SubItems.Add("!!!");
                    CompWarn++;
                }
                else
                    this.listView1.Items[p++].SubItems.Add(SLDetectedCmptr.ToString());

                //Blank Row
                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                // Blank separator rows still get an empty status, so p stays in step with the row
                // count.
                this.listView1.Items[p++].SubItems.Add("");

                // Times block: the Times[0] label row and two blank rows are added first. Times[1]
                // to Times[3] then fill the status cells of those three rows in order, so Times[1]
                // sits next to the Times[0] label and Times[2] and Times[3] next to empty labels.
                listView1.Items.Add(Times[0]).Group = this.listView1.Groups["listViewGroupGeneral"];

                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                // Three p++ steps here match the three rows added just above.
                this.listView1.Items[p++].SubItems.Add(Times[1]);
                this.listView1.Items[p++].SubItems.Add(Times[2]);
                this.listView1.Items[p++].SubItems.Add(Times[3]);

                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add("");
              
                //Add certain Values from Policy Processing/ GP refresh
                listView1.Items.Add("Previous Foreground Refresh Mode was").Group = this.listView1.Groups["listViewGroupGeneral"];
                // Refresh modes and reasons are shown as plain text and never flagged.
                this.listView1.Items[p++].SubItems.Add(CompPrevRefreshMode);
                listView1.Items.Add("Previous Foreground Refresh Reason was").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(CompPrevRefreshReason);
                listView1.Items.Add("Next Foreground Refresh Mode is").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(CompNextRefreshMode);
                listView1.Items.Add("Next Foreground Refresh Reason is").Group = this.listView1.Groups["listViewGroupGeneral"];
                this.listView1.Items[p++].SubItems.Add(CompNextRefreshReason);


                //User-specific info
                //Do Current User Stuff and then add extra rows for each result

                listView1.Items.Add("Currently logged on user").Group = this.listView1.Groups["listViewGroupGeneralUser"];

                // The empty name is replaced by display text. The RSOP handler compares
                // CurrentUser with this same text to decide whether to target a user.
                if (CurrentUser == "")
                    CurrentUser = "No user logged on";

                //Certain Env items can only be enabled or determined if there is a user logged on/ otherwise will not be present
                this.listView1.Items[p++].SubItems.Add(CurrentUser);
                
                // Every user row below depends on a SID. A logged-on user whose SID was not found
                // shows only the user name row.
                if (SID != "")
                {
                    listView1.Items.Add("Currently Logged on user's SID").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(SID);

                    listView1.Items.Add("User's AD Site").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserSiteName);
                    listView1.Items.Add("User's AD Distinguished Name").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserAccountLDAPPath);

                    listView1.Items.Add("Slow Link detected by User during last GP Processing?").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    if (SLDetectedUser & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                    {
                        listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                        listView1.Items[p].SubItems.Add(SLDetectedUser.ToString());
                        listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                        this.listView1.Items[p++].SubItems.Add("!!!");
                        UserWarn++;
                    }
                    else
                        this.listView1.Items[p++].SubItems.Add(SLDetectedUser.ToString());

                    //Blank Row
                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add("");

                    // Same three-row arrangement as the computer block, using Times[4] to
                    // Times[7].
                    listView1.Items.Add(Times[4]).Group = this.listView1.Groups["listViewGroupGeneralUser"];

                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];

                    this.listView1.Items[p++].SubItems.Add(Times[5]);
                    this.listView1.Items[p++].SubItems.Add(Times[6]);
                    this.listView1.Items[p++].SubItems.Add(Times[7]);

                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add("");
                    //Add User Policy Processing Info
                    //Add certain Values from Policy Processing/ GP refresh
                    listView1.Items.Add("Previous Foreground Refresh Mode was").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserPrevRefreshMode);
                    listView1.Items.Add("Previous Foreground Refresh Reason was").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserPrevRefreshReason);
                    listView1.Items.Add("Next Foreground Refresh Mode is").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserNextRefreshMode);
                    listView1.Items.Add("Next Foreground Refresh Reason is").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                    this.listView1.Items[p++].SubItems.Add(UserNextRefreshReason);
                }

                //Build GPO List
                for (int i = 0; i < CompGPOList.GetLength(0); i++)
                {
                    // The core processing status is printed once, from row 0. Every matched row
                    // carries the same CoreStatus, so one copy is enough. An empty link list
                    // produces no core status row at all.
                    if (i == 0)
                    {
                        //Status of Core Processing
                        listView1.Items.Add("Status of Core Processing").Group = this.listView1.Groups["listViewGroupGeneral"];
                        // If row 0 matched no GPO-List entry, column 9 is null and the row shows a
                        // single space.
                        if (CompGPOList[i, 9] != null)
                        {
                            // The test looks for the word "succeeded", which GetGPOState writes
                            // only when the core Status is 0. Failure text is shown red and
                            // counted as critical.
                            if (CompGPOList[i, 9].IndexOf("succeeded")==-1 & highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                                listView1.Items[p].SubItems.Add(CompGPOList[i, 9]);
                                listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                this.listView1.Items[p++].SubItems.Add("!!!");

                                // After a core status row, with or without a flag, comes a blank
                                // separator before the GPO rows.
                                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                                this.listView1.Items[p++].SubItems.Add("");

                                TotalCrit++;
                                CGPOCrit++;

                            }
                            else
                            {
                                listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 9]);
                                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneral"];
                                this.listView1.Items[p++].SubItems.Add("");
                            }
                        }
                        else
                            this.listView1.Items[p++].SubItems.Add(" ");

                    }
                    // A display name row appears only when the link matched a GPO-List entry.
                    // Otherwise only the DS path, scope and link flags are shown for that link.
                    if (CompGPOList[i, 5] != null)
                    {
                        listView1.Items.Add("GPO Display Name").Group = this.listView1.Groups["listViewGroupGPOList"];
                        // Non-local GPOs are styled as links as a visual cue. The click handler
                        // keys on the label text alone.
                        if (CompGPOList[i, 5].ToUpper() != "LOCAL GROUP POLICY")
                        {
                            listView1.Items[p].SubItems[0].Font = linkFont;
                            listView1.Items[p].SubItems[0].ForeColor = Color.Blue;
                            this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 5]);
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 5]);
                        }
                    }
                    listView1.Items.Add("GPO DS Path").Group = this.listView1.Groups["listViewGroupGPOList"];
                    this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 0]);
                    listView1.Items.Add("Scope of Management").Group = this.listView1.Groups["listViewGroupGPOList"];
                    this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 3]);
                    listView1.Items.Add("Link Enabled?").Group = this.listView1.Groups["listViewGroupGPOList"];
                    // Any Enabled value other than "1", including a missing one, is flagged and
                    // counted as a GPO warning. With highlighting off, "1" reads True and anything
                    // else False.
                    if (CompGPOList[i, 1] != "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                    {
                        listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                        listView1.Items[p].SubItems.Add("False");
                        listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                        this.listView1.Items[p++].SubItems.Add("!!!");
                        CGPOWarn++;
                    }
                    else
                    {
                        this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 1] == "1" ? "True" : "False");
                    }

                    listView1.Items.Add("Link Enforced?").Group = this.listView1.Groups["listViewGroupGPOList"];
                    // An enforced link ("1") is flagged as a warning, since it overrides blocking
                    // further down.
                    if (CompGPOList[i, 2] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                    {
                        listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                        listView1.Items[p].SubItems.Add("True");
                        listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                        this.listView1.Items[p++].SubItems.Add("!!!");
                        CGPOWarn++;
                    }
                    else
                    {
                        this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 2] == "1" ? "True" : "False");
                    }

                    //Only if applicable
                    if(CompGPOList[i,4]!=null)
                    {
                        // Shown only for matched links. AccessDenied "1" is a warning here but
                        // also changes how the version row below is coloured.
                        listView1.Items.Add("Access to GPO Denied?").Group = this.listView1.Groups["listViewGroupGPOList"];
                        if (CompGPOList[i, 4] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                            listView1.Items[p].SubItems.Add("True");
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            CGPOWarn++;
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 4] == "1" ? "True" : "False");
                        }

                    }
                    // Column 6 holds the Version DWORD as eight hex digits, set only for matched
                    // links.
                    if (CompGPOList[i, 6] != null)
                    {
                        //Version numbers of GPT and GPC, as found on the DC used
                        this.listView1.Items.Add("GPO Version Number Found on DC: " + dcUsed).Group = this.listView1.Groups["listViewGroupGPOList"]; 

                        //not compared on build 7601
                        if (OSBuild!= "7601")
                        {
                            // The first four hex digits are compared with the last four.
                            // 0x00050005 gives "00050005", two equal halves, not flagged.
                            // 0x00030005 gives "0003" against "0005", flagged. The comparison is
                            // skipped when OSBuild is "7601".
                            if (CompGPOList[i, 6].Substring(0, 4) != CompGPOList[i, 6].Substring(4, 4) & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                // A mismatch is red and critical only when access was not denied
                                // and the link is enabled. Otherwise it is yellow, which raises no
                                // counter, so it appears in the list but not in the summary.
                                if (CompGPOList[i, 4] != "1" & CompGPOList[i, 1] == "1")
                                {
                                    listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                    TotalCrit++;
                                    CGPOCrit++;
                                }
                                else
                                {
                                    listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                                }

                                this.listView1.Items[p].SubItems.Add("GPT Version: " + CompGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + CompGPOList[i, 6].Substring(4, 4));
                                this.listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add("GPT Version: " + CompGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + CompGPOList[i, 6].Substring(4, 4));
                            }
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add("GPT Version: " + CompGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + CompGPOList[i, 6].Substring(4, 4));
                        }
                    
                    }

                    //only if applicable
                    if(CompGPOList[i,7]!=null)
                    {
                        this.listView1.Items.Add("Computer Passed WMI Filter on This GPO?").Group = this.listView1.Groups["listViewGroupGPOList"]; 
                        // Passed ("1") with an empty filter id means no filter applies, so "N/A"
                        // is shown. This test comes first, so an unfiltered GPO is never flagged.
                        if(CompGPOList[i,7]=="1"&CompGPOList[i,8]=="")
                            this.listView1.Items[p++].SubItems.Add("N/A");
                        else if (CompGPOList[i, 7] != "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                            listView1.Items[p].SubItems.Add("False");
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            CGPOWarn++;
                        }
                        else
                            this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 7] == "1" ? "True" : "False");
                     }
               
                    // Column 8 is set together with column 7, so a matched GPO always gets a
                    // filter id row, possibly with an empty value.
                    if (CompGPOList[i, 8] != null)
                    {
                        this.listView1.Items.Add("WMI Filter linked to this GPO ").Group = this.listView1.Groups["listViewGroupGPOList"];
                        this.listView1.Items[p++].SubItems.Add(CompGPOList[i, 8]);
                    }
                    
                    //Add Blank Row
                    this.listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGPOList"];
                    // The blank row closes each GPO's block and keeps p in step.
                    this.listView1.Items[p++].SubItems.Add("");



                }
                // UserGPOList is non-null exactly when this same SID test passed earlier.
                if (SID != "")
                {
                    // The user loop mirrors the computer loop, with the same columns, flag rules
                    // and counters, but writes to the user groups and raises the U counters.
                    for (int i = 0; i < UserGPOList.GetLength(0); i++)
                    {
                        if (i == 0)
                        {
                            //Status of Core Processing
                            listView1.Items.Add("Status of Core Processing").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                            //If status msg is there and it doesn't include "Succeeded", flag it.
                            if (UserGPOList[i, 9] != null)
                            {
                                // As for the computer, with highlighting on, any status text
                                // without "succeeded" is shown red and counted as critical.
                                if (UserGPOList[i, 9].IndexOf("succeeded") == -1 & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                                {
                                    listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                    listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                                    listView1.Items[p].SubItems.Add(UserGPOList[i, 9]);
                                    listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                    this.listView1.Items[p++].SubItems.Add("!!!");

                                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                                    this.listView1.Items[p++].SubItems.Add("");

                                    TotalCrit++;
                                    UGPOCrit++;

                                }
                                else
                                {
                                    listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                                    this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 9]);
                                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGeneralUser"];
                                    this.listView1.Items[p++].SubItems.Add("");
                                }
                            }
                            else
                                this.listView1.Items[p++].SubItems.Add(" ");

                        }
                        if (UserGPOList[i, 5] != null)
                        {
                            listView1.Items.Add("GPO Display Name").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                            if (UserGPOList[i, 5].ToUpper() != "LOCAL GROUP POLICY")
                            {
                                listView1.Items[p].SubItems[0].Font = linkFont;
                                listView1.Items[p].SubItems[0].ForeColor = Color.Blue;
                                this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 5]);
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 5]);
                            }
                        }
                        listView1.Items.Add("GPO DS Path").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                        this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 0]);
                        listView1.Items.Add("Scope of Management").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                        this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 3]);
                        listView1.Items.Add("Link Enabled?").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                        // Same Enabled rule as for the computer, counted in UGPOWarn.
                        if (UserGPOList[i, 1] != "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                            listView1.Items[p].SubItems.Add("False");
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            UGPOWarn++;
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 1] == "1" ? "True" : "False");
                        }


                        listView1.Items.Add("Link Enforced?").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                        if (UserGPOList[i, 2] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                            listView1.Items[p].SubItems.Add("True");
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            UGPOWarn++;
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 2] == "1" ? "True" : "False");
                        }

                        //Only if applicable
                        if (UserGPOList[i, 4] != null)
                        {
                            listView1.Items.Add("Access to GPO Denied?").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                            if (UserGPOList[i, 4] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                                listView1.Items[p].SubItems.Add("True");
                                listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                                UGPOWarn++;
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 4] == "1" ? "True" : "False");
                            }

                        }
                        if (UserGPOList[i, 6] != null)
                        {
                            this.listView1.Items.Add("GPO Version Number Found on DC: " + dcUsed).Group = this.listView1.Groups["listViewGroupGPOListUser"]; 

                            //not compared on build 7601
                            if (OSBuild != "7601")
                            {
                                if (UserGPOList[i, 6].Substring(0, 4) != UserGPOList[i, 6].Substring(4, 4) & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                                {
                                    // Same colour rule as for the computer: red and critical only
                                    // for an enabled, non-denied link; yellow otherwise, with
                                    // nothing counted.
                                    if(UserGPOList[i,4]!="1"&UserGPOList[i,1]=="1")
                                    {
                                        listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                        TotalCrit++;
                                        UGPOCrit++;
                                    }
                                    else
                                    {
                                        listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                                    }
                                    this.listView1.Items[p].SubItems.Add("GPT Version: " + UserGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + UserGPOList[i, 6].Substring(4, 4));
                                    this.listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                    this.listView1.Items[p++].SubItems.Add("!!!");
                                }
                                else
                                {
                                    this.listView1.Items[p++].SubItems.Add("GPT Version: " + UserGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + UserGPOList[i, 6].Substring(4, 4));
                                }
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add("GPT Version: " + UserGPOList[i, 6].Substring(0, 4) + ", GPC Version: " + UserGPOList[i, 6].Substring(4, 4));
                            }
                        }
                        //only if applicable
                        if (UserGPOList[i, 7] != null)
                        {
                            this.listView1.Items.Add("User Passed WMI Filter on This GPO?").Group = this.listView1.Groups["listViewGroupGPOListUser"]; 
                            // Same "N/A" rule for an unfiltered GPO that passed.
                            if (UserGPOList[i, 7] == "1" & UserGPOList[i, 8] == "")
                                this.listView1.Items[p++].SubItems.Add("N/A");
                            else if (UserGPOList[i, 7] != "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                                listView1.Items[p].SubItems.Add("False");
                                listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                                UGPOWarn++;
                            }
                            else
                                this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 7] == "1" ? "True" : "False");
                        }

                        if (UserGPOList[i, 8] != null)
                        {
                            this.listView1.Items.Add("WMI Filter linked to this GPO ").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                            this.listView1.Items[p++].SubItems.Add(UserGPOList[i, 8]);
                        }

                        //Add Blank Row
                        this.listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupGPOListUser"];
                        this.listView1.Items[p++].SubItems.Add("");

                    }
                }

          

               

                // Walks the computer extension table row by row. Rows of one extension sit next to
                // each other, because GetExtensionState fills them extension by extension.
                for (int i = 0; i < CmptrExtensionStateList.GetLength(0); i++)
                {
                    // The one-cell table from GetExtensionState means no history was found. One
                    // row is shown and the loop ends before any other column is read.
                    if (CmptrExtensionStateList[0, 0] == "No Extension History Information Found")
                    {
                        listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtension"];
                        listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[0, 0]);
                        break;
                    }
                    //Diff Header Per CSE
                    if (i != 0)
                    {
                        // A new header is written whenever the extension name differs from the
                        // previous row's. Two adjacent extensions with the same friendly name
                        // share one header.
                        if (CmptrExtensionStateList[i - 1, 0] != CmptrExtensionStateList[i, 0])
                        {
                            listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtension"];
                            listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 0]);
                            listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtension"];
                            this.listView1.Items[p++].SubItems.Add("");
                        }
                    }
                    else
                    {
                        // Row 0 always opens with a header, since there is no previous row to
                        // compare with.
                        listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtension"];
                        listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 0]);
                        listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add("");
                    }

                    // The GPO name is an italic subheading under its extension, followed by a
                    // blank row.
                    if (CmptrExtensionStateList[i, 1] != null)
                    {
                        listView1.Items.Add("GPO Name").Group = this.listView1.Groups["listViewGroupExtension"];
                        listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Italic);
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 1]);
                        listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add("");
                    }

                    // Columns 2 to 4 come straight from the history subkey. They are "" rather
                    // than null when a value is missing, so the rows always appear.
                    if (CmptrExtensionStateList[i, 2] != null)
                    {
                        this.listView1.Items.Add("GPC Path").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 2]);
                    }

                    if (CmptrExtensionStateList[i, 3] != null)
                    {
                        this.listView1.Items.Add("GPT Path").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 3]);
                    }
                    
                    if (CmptrExtensionStateList[i, 4] != null)
                    {
                        this.listView1.Items.Add("GPO Linked To").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 4]);
                    }

                    // The version row uses the same four-hex-digit halves as the GPO list.
                    if (CmptrExtensionStateList[i, 5] != null)
                    {
                        this.listView1.Items.Add("GPO Version Number Found on DC: " + dcUsed).Group = this.listView1.Groups["listViewGroupExtension"]; 

                        //not compared on build 7601
                        if (OSBuild != "7601")
                        {
                            // An extension version mismatch is always red and critical; unlike the
                            // GPO list, there is no yellow case. It is skipped when OSBuild is
                            // "7601".
                            if (CmptrExtensionStateList[i, 5].Substring(0, 4) != CmptrExtensionStateList[i, 5].Substring(4, 4) & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                this.listView1.Items[p].SubItems.Add("GPT Version: " + CmptrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + CmptrExtensionStateList[i, 5].Substring(4, 4));
                                this.listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                                TotalCrit++;
                                CMPCrit++;
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add("GPT Version: " + CmptrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + CmptrExtensionStateList[i, 5].Substring(4, 4));
                            }
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add("GPT Version: " + CmptrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + CmptrExtensionStateList[i, 5].Substring(4, 4));
                        }
                    }

                    // Columns 6 to 8 stay null when no status subkey matched the extension's GUID,
                    // so these rows are left out.
                    if (CmptrExtensionStateList[i, 6] != null)
                    {
                        this.listView1.Items.Add("Extension last ran at").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 6]);
                    }

                    if (CmptrExtensionStateList[i, 7] != null)
                    {
                        this.listView1.Items.Add("Slow Link detected during last processing?").Group = this.listView1.Groups["listViewGroupExtension"];
                        // With highlighting on, PrevSlowLink "1" counts as a warning, not as a
                        // critical error.
                        if (CmptrExtensionStateList[i, 7] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                            listView1.Items[p].SubItems.Add("True");
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            CMPWarn++;
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 7] == "1" ? "True" : "False");
                        }
                    }

                    // Column 8 holds the status text built by GetExtensionState from that
                    // extension's Status value.
                    if (CmptrExtensionStateList[i, 8] != null)
                    {
                        this.listView1.Items.Add("Last Extension Status").Group = this.listView1.Groups["listViewGroupExtension"];
                        // GetExtensionState writes "succeeded" only when the Status value is 0.
                        // With highlighting on, any other text, including the Win32 error
                        // message, is shown red and counted as critical.
                        if (CmptrExtensionStateList[i, 8].IndexOf("succeeded") == -1 & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                        {
                            listView1.Items[p].SubItems[0].BackColor = Color.Red;
                            listView1.Items[p].SubItems.Add(CmptrExtensionStateList[i, 8]);
                            listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                            this.listView1.Items[p++].SubItems.Add("!!!");
                            TotalCrit++;
                            CMPCrit++;
                        }
                        else
                        {
                            this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 8]);
                        }
                    }

                    // Columns 9 to 11 are null when no policy subkey exists for the extension, so
                    // no row is shown. They are "" when the subkey exists but lacks the value,
                    // giving a row with a blank status.
                    if (CmptrExtensionStateList[i, 9] != null)
                    {
                        this.listView1.Items.Add("Status of NoGPOListChanges for this Extension").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 9]);
                    }

                    if (CmptrExtensionStateList[i, 10] != null)
                    {
                        this.listView1.Items.Add("Status of NoBackgroundPolicy for this Extension").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 10]);
                    }

                    if (CmptrExtensionStateList[i, 11] != null)
                    {
                        this.listView1.Items.Add("Status of NoSlowLink for this Extension").Group = this.listView1.Groups["listViewGroupExtension"];
                        this.listView1.Items[p++].SubItems.Add(CmptrExtensionStateList[i, 11]);
                    }

                    listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtension"];
                    this.listView1.Items[p++].SubItems.Add("");
                }

                // User extension rows are shown only with a SID, mirroring the computer loop but
                // writing to the user group and the U counters.
                if (SID != "")
                {
                    for (int i = 0; i < UsrExtensionStateList.GetLength(0); i++)
                    {
                        // Same one-cell "no history" check, ending the loop after one row.
                        if (UsrExtensionStateList[0, 0] == "No Extension History Information Found")
                        {
                            listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[0, 0]);
                            break;
                        }
                        //Diff Header Per CSE
                        if (i != 0)
                        {
                            if (UsrExtensionStateList[i - 1, 0] != UsrExtensionStateList[i, 0])
                            {
                                listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                                listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 0]);
                                listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                                this.listView1.Items[p++].SubItems.Add("");
                            }
                        }
                        else
                        {
                            listView1.Items.Add("Extension Name").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Bold);
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 0]);
                            listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add("");
                        }

                        if (UsrExtensionStateList[i, 1] != null)
                        {
                            listView1.Items.Add("GPO Name").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            listView1.Items[p].SubItems[0].Font = new Font("Segoe UI", 11, FontStyle.Italic);
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 1]);
                            listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add("");
                        }

                        if (UsrExtensionStateList[i, 2] != null)
                        {
                            this.listView1.Items.Add("GPC Path").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 2]);
                        }

                        if (UsrExtensionStateList[i, 3] != null)
                        {
                            this.listView1.Items.Add("GPT Path").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 3]);
                        }

                        if (UsrExtensionStateList[i, 4] != null)
                        {
                            this.listView1.Items.Add("GPO Linked To").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 4]);
                        }

                        if (UsrExtensionStateList[i, 5] != null)
                        {
                            this.listView1.Items.Add("GPO Version Number Found on DC: " + dcUsed).Group = this.listView1.Groups["listViewGroupExtensionUser"]; 

                            //not compared on build 7601
                            if (OSBuild != "7601")
                            {
                                // Same version rule as for the computer: always red and critical
                                // on a mismatch, skipped on build 7601.
                                if (UsrExtensionStateList[i, 5].Substring(0, 4) != UsrExtensionStateList[i, 5].Substring(4, 4) & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                                {
                                    listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                    this.listView1.Items[p].SubItems.Add("GPT Version: " + UsrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + UsrExtensionStateList[i, 5].Substring(4, 4));
                                    this.listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold | FontStyle.Underline);
                                    this.listView1.Items[p++].SubItems.Add("!!!");
                                    TotalCrit++;
                                    UMPCrit++;
                                }
                                else
                                {
                                    this.listView1.Items[p++].SubItems.Add("GPT Version: " + UsrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + UsrExtensionStateList[i, 5].Substring(4, 4));
                                }
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add("GPT Version: " + UsrExtensionStateList[i, 5].Substring(0, 4) + ", GPC Version: " + UsrExtensionStateList[i, 5].Substring(4, 4));
                            }
                        }

                        if (UsrExtensionStateList[i, 6] != null)
                        {
                            this.listView1.Items.Add("Extension last ran at").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 6]);
                        }

                        if (UsrExtensionStateList[i, 7] != null)
                        {
                            this.listView1.Items.Add("Slow Link detected during last processing?").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            // PrevSlowLink "1" counts as a user extension warning.
                            if (UsrExtensionStateList[i, 7] == "1" & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Yellow;
                                listView1.Items[p].SubItems.Add("True");
                                listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                                UMPWarn++;
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 7] == "1" ? "True" : "False");
                            }
                        }

                        if (UsrExtensionStateList[i, 8] != null)
                        {
                            this.listView1.Items.Add("Last Extension Status").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            if (UsrExtensionStateList[i, 8].IndexOf("succeeded") == -1 & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                            {
                                listView1.Items[p].SubItems[0].BackColor = Color.Red;
                                listView1.Items[p].SubItems.Add(UsrExtensionStateList[i, 8]);
                                listView1.Items[p].SubItems[0].Font = new Font(linkFont, FontStyle.Bold);
                                this.listView1.Items[p++].SubItems.Add("!!!");
                                TotalCrit++;
                                UMPCrit++;
                            }
                            else
                            {
                                this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 8]);
                            }
                        }

                        if (UsrExtensionStateList[i, 9] != null)
                        {
                            this.listView1.Items.Add("Status of NoGPOListChanges for this Extension").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 9]);
                        }

                        if (UsrExtensionStateList[i, 10] != null)
                        {
                            this.listView1.Items.Add("Status of NoBackgroundPolicy for this Extension").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 10]);
                        }

                        if (UsrExtensionStateList[i, 11] != null)
                        {
                            this.listView1.Items.Add("Status of NoSlowLink for this Extension").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                            this.listView1.Items[p++].SubItems.Add(UsrExtensionStateList[i, 11]);
                        }

                        listView1.Items.Add("").Group = this.listView1.Groups["listViewGroupExtensionUser"];
                        this.listView1.Items[p++].SubItems.Add("");
                    }

                }

                //Add Envrionment Health Color Flag
                if (TotalCrit == 0 & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                    label_HealthColor.BackColor = Color.Green;
                // A single critical finding turns the indicator red, whatever the warnings. With
                // highlighting off neither colour is set, so it keeps the neutral colour set at
                // the start.
                if (TotalCrit > 0 & this.highlightPossibleProblemsToolStripMenuItem.Checked)
                    label_HealthColor.BackColor = Color.Red;

                // Must name the same file that GenerateHTMLSummary writes.
                string PathToHtmlSum = System.Environment.ExpandEnvironmentVariables("%temp%") + "\\GPExpertSummary.HTML";

                // The file is written before the existence check. On failure, GenerateHTMLSummary
                // shows its own error, and the check below then reports that the view is
                // unavailable.
                GenerateHTMLSummary(CompWarn, UserWarn, CGPOWarn, UGPOWarn, CGPOCrit, UGPOCrit, CMPWarn, UMPWarn, CMPCrit, UMPCrit);

                // The summary file was deleted and rewritten for this connect, so an existing file
                // reflects this host.
                if (File.Exists(PathToHtmlSum))
                {
                    Uri GPSummaryUri = new Uri(PathToHtmlSum);
                    // Setting Url loads the file into the summary browser, the pane visible by
                    // default because listView1 starts hidden.
                    webBrowser_SummaryView.Url = GPSummaryUri;
                }
                else
                {
                    MessageBox.Show("Unable to Show Summary View","GP Health Reporter Error");
                }
                // The cursor is reset only on success. The early returns inside the try leave it
                // to the normal cursor handling.
                Cursor.Current = Cursors.Default;

            }
            catch (Exception Ex)
            {
                // Known failures are recognised by exact message text. Any wording that differs,
                // for example on another display language, falls through to the generic branch.
                if (Ex.Message == "Access is denied. (Exception from HRESULT: 0x80070005 (E_ACCESSDENIED))")
                {
                        //Catch Access Denied specifically
                        MessageBox.Show("Access Denied connecting to Host. \nThis can mean the host's domain trust has failed or you don't have sufficient privileges to connect to the machine.\nYou can try rebooting the host if its a trust issue.", "GP Health Reporter Error");
                }
                else if (Ex.Message == "The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)")
                {
                    //Catch nonexistent or unreachable host        
                    MessageBox.Show("Could not Connect to Host. \nCheck that host is available and that there is no firewall enabled on the target.\n If the target is firewalled, you can use the Remote Administration Exception policy to allow access or ensure that ports 135 and 445 are open.", "GP Health Reporter Error");
                }
                else if (Ex.Message == "The network path was not found.\r\n")
                {
                    // Catch RemoteRegistry disabled Case
                    MessageBox.Show("Could not retrieve data from Host. Ensure that the remote registry service is running on the host and that you have sufficient permissions to access it.", "GP Health Reporter Error");
                }
                else
                {
                    // Unrecognised errors show the full exception text, including the stack trace.
                    MessageBox.Show(Ex.ToString(), "GP Health Reporter Error");
                }

                //undo and close handle regardless of success.
                if (!(newContext == null))
                {
                    // Releases impersonation if the failure came while it was active, so the
                    // handler never returns while impersonating.
                    newContext.Undo();
                    if (!(userToken == IntPtr.Zero))
                        Impersonate.CloseHandle(userToken);
                }
            }
        }


        //Generate HTML for Summary View
        private static void GenerateHTMLSummary(int computerGeneralWarnings, int userGeneralWarnings, int computerGPOWarnings, int userGPOWarnings, int computerGPOCritical, int userGPOCritical, int computerCSEWarnings, int userCSEWarnings, int computerCSECritical, int userCSECritical)
        {
            // The same temp path the caller checks and loads.
            string SummaryPath = System.Environment.ExpandEnvironmentVariables("%temp%") + "\\GPExpertSummary.HTML";

            // The logo is referenced by its absolute path in the program's Resources folder and
            // written directly into the img tag.
            string imagePath = Application.StartupPath + "\\Resources\\87160_logo_final.jpg";

            StreamWriter sw = null;
            // One try covers delete, create and every write. Any failure shows a message and
            // leaves the file missing or partly written.
            try
            {
                //First off, remove any previous summary file
                if (File.Exists(SummaryPath))
                {
                    // The old summary is deleted first, so a failed create leaves nothing from an
                    // earlier connect for the caller to show.
                    File.Delete(SummaryPath);
                }
                // CreateText opens the file for writing text. The using block disposes the writer
                // even though it is also closed explicitly at the end.
                using (sw = File.CreateText(SummaryPath))
                {
                    //Required for HTML
                    sw.WriteLine("<html>");
                    sw.WriteLine("<body>");

                    sw.WriteLine("<p>");
                    sw.WriteLine("<img border=\"0\" src=\"" + imagePath + "\" width=\"131\" height=\"77\" align=\"left\" vspace=\"10\"></p>");

                    sw.WriteLine("<p>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; </p>");
                    sw.WriteLine("<p><b>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp <font size=\"5\" face=\"Century Gothic\" color=\"#000080\">" +
                           "Northwind Labs GP Health Reporter Summary Report</font></b></p>");
                    sw.WriteLine("<p>&nbsp;</p>");

                    sw.WriteLine("<hr size=\"3\">");

                    //Computer-specific warnings
                    sw.WriteLine("<p><b><font face=\"Century Gothic\">Computer-Specific Group Policy Processing Information</font></b></p>");
                    // Each section prints the count when it is above zero, e.g. 3 gives "There
                    // is/were 3 warning(s) in this area", and a fixed "no warnings" sentence
                    // otherwise.
                    if (computerGeneralWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + computerGeneralWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }
                    //User-specific information
                    sw.WriteLine("<p><b><font face=\"Century Gothic\">User-Specific Group Policy Processing Information</font></b></p>");
                    // User general warnings come only from the user slow-link row.
                    if (userGeneralWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + userGeneralWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }

                    sw.WriteLine("<p>&nbsp;</p>");
                    //GPOs Processed by the Computer
                    sw.WriteLine("<p><b><font face=\"Century Gothic\">GPOs Processed by the Computer</font></b></p>");
                    // GPO sections print both a warning line and a critical line, in that order.
                    if (computerGPOWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + computerGPOWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }
                    //Computer Critical GPO errors
                    if (computerGPOCritical > 0)
                    {
                        // Critical counts get a red-highlighted word, matching the red rows in the
                        // detail list.
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were " + computerGPOCritical + " <span style=\"background-color: #FF0000\">critical</span> errors&nbsp; in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no critical errors in this area</font></p>");
                    }
                    //GPOs Processed by the User
                    sw.WriteLine("<p><b><font face=\"Century Gothic\">GPOs Processed by the User</font></b></p>");
                    if (userGPOWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + userGPOWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }
                    //User Critical GPO errors
                    if (userGPOCritical > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were " + userGPOCritical + " <span style=\"background-color: #FF0000\">critical</span> errors&nbsp; in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no critical errors in this area</font></p>");
                    }

                    sw.WriteLine("<p>&nbsp;</p>");

                    //Computer-Specific Client-Side Extension Info

                    sw.WriteLine("<p><b><font face=\"Century Gothic\">Computer-Specific Client-Side Extension Processing Information</font></b></p>");
                    // Extension sections follow the same warning-then-critical pattern for the
                    // computer and then for the user.
                    if (computerCSEWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + computerCSEWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }
                    if (computerCSECritical > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were " + computerCSECritical + " <span style=\"background-color: #FF0000\">critical</span> errors&nbsp; in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no critical errors in this area</font></p>");
                    }
                    //User-Specific Client-Side Extension Info
                    sw.WriteLine("<p><b><font face=\"Century Gothic\">User-Specific Client-Side Extension Processing Information</font></b></p>");
                    if (userCSEWarnings > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There is/were " + userCSEWarnings + " <span style=\"background-color: #FFFF00\">warning(s)</span> in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no warnings in this area</font></p>");
                    }
                    if (userCSECritical > 0)
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were " + userCSECritical + " <span style=\"background-color: #FF0000\">critical</span> errors&nbsp; in this area</font></p>");
                    }
                    else
                    {
                        sw.WriteLine("<p><font face=\"Century Gothic\" color=\"#000080\">" +
                               "There were no critical errors in this area</font></p>");
                    }


                    //Required for HTML
                    sw.WriteLine("</body>");
                    // The closing tags complete the page before the writer is closed.
                    sw.WriteLine("</html>");

                    //Flush output and close
                    sw.Close();

                }


            }
            catch (Exception Ex)
            {
                // On failure the writer is closed here too. The using block may already have
                // disposed it.
                if (sw != null)
                {
                    sw.Close();
                }
                // Only the message is shown. The caller's File.Exists check decides whether the
                // summary can still be displayed.
                MessageBox.Show(Ex.Message, "GP Health Reporter Error");
            }




        }

        //Function to retrieve GP State
        private string[,] GetGPOState(RegistryKey CurrentStateKey, string Target)
        {

            // Reads the Status DWORD of the Extension-List subkey opened here. A missing value
            // defaults to 0, meaning success. If the subkey itself is missing, OpenSubKey returns
            // null and the exception reaches the caller's catch.
            int gptStat = (int)CurrentStateKey.OpenSubKey("Extension-List\\{00000000-0000-0000-0000-000000000000}").GetValue("Status", 0);
            string CoreStatus;
            // Target only labels the message, e.g. "Computer" or "User DOMAIN\someuser".
            if (gptStat != 0)
            {
                //get the error string for the status code
                string error = new System.ComponentModel.Win32Exception(gptStat).Message;
                // Win32Exception turns the status code into the system's message text for that
                // code, which is embedded in the failure sentence.
                CoreStatus = "Core Processing Failed for " + Target + " with error: " + error;
            }
            else
                CoreStatus = "Core Processing for " + Target + " succeeded";
           
            //GP-S <guid> subkeys
            RegistryKey GPLinkList = CurrentStateKey.OpenSubKey("GPLink-List");

            //GP-O <guid> subkeys
            RegistryKey GPOList = CurrentStateKey.OpenSubKey("GPO-List");

            //Populate List String Arrays
            string[] GPOGPLIDList = GPLinkList.GetSubKeyNames();
            // The table has one row per link in GPLink-List, not one per GPO. GPO-List names serve
            // only for matching.
            string[] GPOGPOIDList = GPOList.GetSubKeyNames();

            //Setup Per-Target Information
            //Presize for 1.9 additional processing message

            string[,] GPOState = new string[GPOGPLIDList.Length, 10];
            
            //Link/ Object correspondence
            string[] LinkObjList = new string[GPOGPOIDList.Length];
            //increment row as we populate both arraylists
            int i = 0;
            // Each link fills row i: columns 0 to 3 from the link itself, and columns 4 to 9 only
            // when a GPO-List entry matches it.
            foreach (string GPLIDTerm in GPOGPLIDList)
            {
                // The match key is the first comma-separated part of the uppercased DSPath with
                // its leading C, N and = characters trimmed, e.g. "cn={ABC},cn=policies,..." gives
                // "{ABC}".
                GPOState[i, 0] = GPLinkList.OpenSubKey(GPLIDTerm).GetValue("DSPath", "").ToString();
                //obtain DS Object name at GPC
                string GPLinkRef = GPOState[i, 0].ToUpper().Split(',')[0].TrimStart('C', 'N', '=');
                // Enabled, NoOverride and SOM are kept as text. A missing value gives "", which
                // the list treats as not "1".
                GPOState[i, 1] = GPLinkList.OpenSubKey(GPLIDTerm).GetValue("Enabled", "").ToString();
                GPOState[i, 2] = GPLinkList.OpenSubKey(GPLIDTerm).GetValue("NoOverride", "").ToString(); 
                GPOState[i, 3] = GPLinkList.OpenSubKey(GPLIDTerm).GetValue("SOM", "").ToString();

                //Loop through GPO-List to check for DS GPO URL at GPC, it should be there, but just in case.
                
                int j = 0;
                //next, grab all sub info 
                foreach (string GPOIDTerm in GPOGPOIDList)
                {
                    //get the ds path of GPc for GPO-List, to correspond with GPL.
                    LinkObjList[j] = GPOList.OpenSubKey(GPOIDTerm).GetValue("GPOID").ToString();
                    // The GPOID string is compared exactly with the derived link key. A link with
                    // no match keeps null in columns 4 to 9, and the list omits those rows.
                    if (LinkObjList[j] == GPLinkRef)
                    {
                        GPOState[i, 4] = GPOList.OpenSubKey(GPOIDTerm).GetValue("AccessDenied", "").ToString();
                        GPOState[i, 5] = GPOList.OpenSubKey(GPOIDTerm).GetValue("DisplayName", "").ToString();
                        // Version is a DWORD formatted as eight hex digits. The list splits it
                        // into two four-digit halves and compares them.
                        GPOState[i, 6] = ((int)GPOList.OpenSubKey(GPOIDTerm).GetValue("Version", 0)).ToString("X8");
                        GPOState[i, 7] = GPOList.OpenSubKey(GPOIDTerm).GetValue("WQLFilterPass", "").ToString();
                        GPOState[i, 8] = GPOList.OpenSubKey(GPOIDTerm).GetValue("WQL-Id", "").ToString();
                        //core processing status is reported on each GPO
                        GPOState[i, 9] = CoreStatus;
                    }
                    //"Local Group Policy" is matched by name against the LocalGPO link
                    if (LinkObjList[j].ToUpper() == "LOCAL GROUP POLICY" && GPLinkRef.ToUpper() == "LOCALGPO")
                    {
                        GPOState[i, 4] = GPOList.OpenSubKey(GPOIDTerm).GetValue("AccessDenied", "").ToString();
                        GPOState[i, 5] = GPOList.OpenSubKey(GPOIDTerm).GetValue("DisplayName", "").ToString();
                        GPOState[i, 6] = ((int)GPOList.OpenSubKey(GPOIDTerm).GetValue("Version", 0)).ToString("X8");
                        GPOState[i, 7] = GPOList.OpenSubKey(GPOIDTerm).GetValue("WQLFilterPass", "").ToString();
                        GPOState[i, 8] = GPOList.OpenSubKey(GPOIDTerm).GetValue("WQL-Id", "").ToString();
                        GPOState[i, 9] = CoreStatus;
                    }
                    // j indexes LinkObjList alongside GPOGPOIDList. The array is rebuilt for each
                    // link.
                    j++;
                }

                // i advances once per link whether or not a GPO matched, so the rows line up with
                // GPLink-List order.
                i++;
            }


            // Callers read columns 0 to 9 by position, so the column order here is fixed.
            return GPOState;

        }


        //Function to retrieve CSE States
        private string[,] GetExtensionState(RegistryKey CurrentHistoryKey, RegistryKey CurrentExtensionKey, RegistryKey PolicyKey, string Target)
        {

            // A null history key yields the one-cell table that callers detect by its text in
            // [0,0].
            if (CurrentHistoryKey != null)
            {

                // Each history subkey is an extension GUID, and under each sits one subkey per GPO
                // that extension processed.
                string[] HistExt = CurrentHistoryKey.GetSubKeyNames();
                //After you get all the names, go and get times for last CSE completion (aka processing run)
                string[] ExtStatus = CurrentExtensionKey.GetSubKeyNames();
                //get count
                int Counter = 0;
                //Need to retrieve count of consolidated policies in each of HistExt, which gives the row count of the array
                foreach (string GPOEXT in HistExt)
                {

                    // The row count is the total number of GPO subkeys over all extensions. Two
                    // extensions with 3 and 2 GPOs give 5 rows.
                    Counter = Counter + CurrentHistoryKey.OpenSubKey(GPOEXT).GetSubKeyNames().Length;
                }

                // Twelve columns: name, GPO name, DS path, file path, link, version, last run,
                // slow link, status text, and the three policy option texts.
                string[,] GPOExtensionList = new string[Counter, 12];

                //Array counter
                int i = 0;
                //Set Initial Date
                DateTime LastPolicyTimeBase = new DateTime(1980, 1, 1);

                foreach (string InitHistExt in HistExt)
                {
                    // Rows are written extension by extension, with each extension's GPOs
                    // consecutive. The display's header logic depends on this order.
                    RegistryKey HistExtKey = CurrentHistoryKey.OpenSubKey(InitHistExt);

                    // An extension key with no GPO subkeys adds no rows and matched nothing in the
                    // count above.
                    string[] HistGPOs = HistExtKey.GetSubKeyNames();
                  
                    foreach (string HistGPO in HistGPOs)
                    {
                        //sanitize/ clean up extension names
                        if (ExtensionGuids.ContainsKey(InitHistExt))
                        {
                            // The friendly name comes from ExtensionGuids, filled during the
                            // connect. An unlisted GUID is shown as raw GUID text.
                            GPOExtensionList[i, 0] = ExtensionGuids[InitHistExt];
                        }
                        else
                        {
                            GPOExtensionList[i, 0] = InitHistExt;
                        }
                        //Above reads all GPOs in each extension guid, and for each extension guid, for each GPO init the array for the rest of the counters/ extra columns
                        GPOExtensionList[i, 1] = HistExtKey.OpenSubKey(HistGPO).GetValue("DisplayName", "").ToString();
                        // Missing history values become "", so rows for columns 1 to 4 always
                        // appear in the list.
                        GPOExtensionList[i, 2] = HistExtKey.OpenSubKey(HistGPO).GetValue("DSPath", "").ToString();
                        GPOExtensionList[i, 3] = HistExtKey.OpenSubKey(HistGPO).GetValue("FileSysPath", "").ToString();
                        GPOExtensionList[i, 4] = HistExtKey.OpenSubKey(HistGPO).GetValue("Link", "").ToString();
                        // Version is formatted as eight hex digits, as in GetGPOState, for the
                        // same half-by-half comparison.
                        GPOExtensionList[i, 5] = ((int)HistExtKey.OpenSubKey(HistGPO).GetValue("Version", 0)).ToString("X8");

                        foreach (string StatusExt in ExtStatus)
                        {
                            //if the GUIDs match, set the timestamp
                            if (StatusExt.ToUpper() == InitHistExt.ToUpper())
                            {
                                // LastPolicyTime is read as minutes after LastPolicyTimeBase. A value
                                // of 1440 shows one day after that base, formatted with the current
                                // culture's full date and short time pattern. A missing value
                                // shows the base date itself.
                                GPOExtensionList[i, 6] = LastPolicyTimeBase.AddMinutes((int)CurrentExtensionKey.OpenSubKey(StatusExt).GetValue("LastPolicyTime", 0)).ToString("f");
                                // PrevSlowLink is kept as text. The list flags "1" as a warning,
                                // and a missing value shows False.
                                GPOExtensionList[i, 7] = CurrentExtensionKey.OpenSubKey(StatusExt).GetValue("PrevSlowLink", "").ToString();
                                // A Status of 0 or a missing value gives the "succeeded" text that
                                // the list tests for. Anything else embeds the system message for
                                // that code.
                                int gptStat = (int)CurrentExtensionKey.OpenSubKey(StatusExt).GetValue("Status", 0);
                                if (gptStat != 0)
                                {
                                    //get the error string for the status code
                                    string error = new System.ComponentModel.Win32Exception(gptStat).Message;
                                    // The failure sentence starts with the friendly name when
                                    // known, otherwise with the raw GUID, e.g. "<name> Processing
                                    // Failed for Computer with error: <message>".
                                    if (ExtensionGuids.ContainsKey(InitHistExt))
                                    {
                                        GPOExtensionList[i, 8] = ExtensionGuids[InitHistExt] + " Processing Failed for " + Target + " with error: " + error;
                                    }
                                    else
                                    {
                                        GPOExtensionList[i, 8] = InitHistExt + " Processing Failed for " + Target + " with error: " + error;
                                    }
                                }
                                else
                                {
                                    if (ExtensionGuids.ContainsKey(InitHistExt))
                                    {
                                        GPOExtensionList[i, 8] = ExtensionGuids[InitHistExt] + " Processing for " + Target + " succeeded";
                                    }
                                    else
                                    {
                                        GPOExtensionList[i, 8] = InitHistExt + " Processing for " + Target + " succeeded";
                                    }
                                }
                                // Without the policy key, the status columns are complete and
                                // columns 9 to 11 stay null, so the list shows no option rows.
                                if (PolicyKey == null)
                                    break;
                                //Now grab GPExtension processing elements for each of NoGPOList, NoBackgroundPolicy, NoSlowLink, as applicable.
                                //Below code checks to see if a Registry Directory under Policies matches the extension's GUID.
                                foreach (string HistExtProcessingElements in PolicyKey.GetSubKeyNames())
                                {
                                    // The policy subkey name must equal the history GUID exactly.
                                    // A difference in letter case means no option rows for that
                                    // extension.
                                    if (HistExtProcessingElements == InitHistExt)
                                    {
                                        // Each option reads the DWORD. A missing value stores ""
                                        // so the row still appears with a blank status.
                                        if (PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoGPOListChanges") != null)
                                        {
                                            // NoGPOListChanges 0 means "process even if unchanged"
                                            // is enabled; any other value reads as disabled.
                                            if ((int)PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoGPOListChanges") == 0)
                                                GPOExtensionList[i, 9] = "'Process even if the GPOs have not changed' is enabled for this Extension";

                                            else
                                                GPOExtensionList[i, 9] = "'Process even if the GPOs have not changed' is disabled for this Extension";

                                        }
                                        else
                                        {
                                            // The subkey exists but the value does not, so "" is
                                            // stored instead of null.
                                            GPOExtensionList[i, 9] = "";
                                        }

                                        if (PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoBackgroundPolicy") != null)
                                        {
                                            // NoBackgroundPolicy 1 is reported as enabled; any
                                            // other value as disabled.
                                            if ((int)PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoBackgroundPolicy") == 1)
                                                GPOExtensionList[i, 10] = "'Do Not Apply During Periodic Background Processing' is set to enabled for this Extension";

                                            else
                                                GPOExtensionList[i, 10] = "'Do Not Apply During Periodic Background Processing' is set to disabled for this Extension";


                                        }
                                        else
                                        {
                                            GPOExtensionList[i, 10] = "";
                                        }

                                        if (PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoSlowLink") != null)
                                        {
                                            // NoSlowLink 0 means processing across a slow link is
                                            // allowed; any other value reads as not allowed.
                                            if ((int)PolicyKey.OpenSubKey(HistExtProcessingElements).GetValue("NoSlowLink") == 0)
                                                GPOExtensionList[i, 11] = "'Allow Processing Across a Slow Link' is set to enabled for this Extension";

                                            else
                                                GPOExtensionList[i, 11] = "'Allow Processing Across a Slow Link' is set to disabled for this Extension";

                                        }
                                        else
                                        {
                                            GPOExtensionList[i, 11] = "";
                                        }
                                    }

                                }
                                // Only the first status subkey matching the GUID is used for this
                                // GPO row.
                                break;

                            }
                        }

                        // i advances once per GPO, matched or not, so it always stays below the
                        // Counter computed above.
                        i++;

                    }
                }



                // Rows with no matching status subkey keep null in columns 6 to 11 and are shown
                // without those rows.
                return GPOExtensionList;
            }
            else
            {
                // The one-cell fallback: callers compare [0,0] with this exact text, so the text
                // and the check must stay identical.
                string[,] GPOExtensionList = new string[1, 1];
                GPOExtensionList[0, 0] = "No Extension History Information Found";
                return GPOExtensionList;
            }
        }

        //Show Report
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the list and the colour's name, e.g. "Green" or "Red", or the system colour's
            // name when no verdict was set.
            GenReport = new ReportForm(listView1, label_HealthColor.BackColor.Name);
            GenReport.ShowDialog();
        }

        //To allow shutdown from the Health Reporter 
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes all forms and ends the message loop.
            Application.Exit();
        }

        //Use GPMC to create a temp RSOP report and show it
        private void createRSOPReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // AppStarting cursor while the checks run, switched to the wait cursor just before the
            // query.
            Cursor.Current = Cursors.AppStarting;
            try
            {
                // An empty list is taken as "no connect yet". remoteHost and CurrentUser are
                // meaningful only after one.
                if (listView1.Items.Count == 0)
                {
                    MessageBox.Show("You need to connect to a system before you can run an RSOP report", "GP Health Reporter Error");
                    return;
                }

                //Uses GPMC logging mode RSOP to create an HTML report
                GPMGMTLib.GPM RSOP = new GPMGMTLib.GPM();
                string HTMRSOP="";
                //prepare to run the remote rsop
                GPMGMTLib.GPMRSOP RSOPQuery = RSOP.GetRSOP(GPMGMTLib.GPMRSOPMode.rsopLogging, null, 0);
                // Uses the host of the last connect, not the current text of the name box.
                RSOPQuery.LoggingComputer = this.remoteHost;
                GPMGMTLib.IGPMConstants GPMConstants = RSOP.GetConstants();
                //Check to see a user is logged on so we can generate accurate RSOP output
                if (CurrentUser != "No user logged on")
                {
                    // CurrentUser is the WMI user name, e.g. "DOMAIN\someuser", so the report
                    // includes that user's side.
                    RSOPQuery.LoggingUser = CurrentUser;
                }
                else
                {
                    // With no user, the no-user flag limits the report to the computer.
                    RSOPQuery.LoggingFlags=GPMConstants.RsopLoggingNoUser;
                }

                //Show the wait cursor
                Cursor.Current = Cursors.WaitCursor;
                //run the RSOP against the computer
                RSOPQuery.CreateQueryResults();
                //provides heterogenous environment compatibility
                HTMRSOP = System.Environment.ExpandEnvironmentVariables("%temp%") + "\\TempRSOPReport.HTML";
                try
                {
                    // The report goes to a fixed temp file, overwritten on each run.
                    RSOPQuery.GenerateReportToFile(GPMGMTLib.GPMReportType.repHTML, HTMRSOP);
                }
                finally
                {
                    // The query results are released in finally, so they are freed even if report
                    // generation throws into the outer catch.
                    RSOPQuery.ReleaseQueryResults();
                }

                RSOPForm rsopreportform = new RSOPForm();
                // RSOPForm must contain a WebBrowser named webBrowser_RSOP. If there is none,
                // indexing throws and the catch shows the message.
                WebBrowser RSOPWebBrowser = (WebBrowser)rsopreportform.Controls.Find("webBrowser_RSOP", true)[0];
                Uri RSOPUri = new Uri(HTMRSOP);
                RSOPWebBrowser.Url = RSOPUri;

                // The title combines computerName and CurrentUser from the last connect.
                rsopreportform.Text = "GP Health Reporter -- RSOP Report for Computer: " + computerName + " and currently logged-on User: " + CurrentUser;
                rsopreportform.Show();

                
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "GP Health Reporter Error");
            }

            Cursor.Current = Cursors.Default;
        }


        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }


        //Show hand cursor and tooltip over clickable items
        private void listView1_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // The cursor starts as default on every hover and becomes a hand only over a clickable
            // row.
            Cursor.Current = Cursors.Default;
            //If over a hyperlinkable area take up the shape of a pointing hand
            if (e.Item.Text == "GPO Display Name")
            {
                // Tooltips appear because ShowItemToolTips is on. The text is set on the item each
                // time it is hovered.
                Cursor.Current = Cursors.Hand;
                e.Item.ToolTipText = "Click item to view GP Settings Report";
            }
            // A coloured row overrides the tooltip text set above, matching the explanation the
            // click shows.
            if (e.Item.BackColor == Color.Yellow | e.Item.BackColor == Color.Red)
            {
                Cursor.Current = Cursors.Hand;
                e.Item.ToolTipText = "Click item to see explanation";
            }
        }

        //Refresh Group Policy

        private void triggerGPRefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a prior connect. It passes the current text of the name box, which may have
            // been edited since then, plus the credentials of the last connect.
            if (listView1.Items.Count != 0)
            {
                //passes computer name and credentials to the Refresh form
                Refresh RF = new Refresh(this.textBox_ComputerName.Text, connectUser, connectPwd);
                // Refresh runs modally, so the main form stays idle until it closes.
                RF.ShowDialog();
            }
            else
            {
                MessageBox.Show("You need to connect to a system before you can refresh Group Policy", "GP Health Reporter Error");
            }

        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal about box with no return value used.
            AboutBox1 ABT = new AboutBox1();
            ABT.ShowDialog();
        }


        //Launch GP Health Reporter Help
        private void getHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the help file next to the executable with its associated program. Any
                // failure to start it shows the message.
                System.Diagnostics.Process.Start(Application.StartupPath + "\\gphealth.chm");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Can't load Help File","GP Health Reporter Error");
                return;
            }
        }

        //Show explanation of the health reporter
        private void linkLabel_WhatisThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WhatIs WI = new WhatIs();
            WI.ShowDialog();
        }

        //Copy from Summary Grid
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count > 0)
            {
                // Copies the label and status as "label,value", e.g. "Computer Name,PC01". The
                // Flagged column is left out, and with MultiSelect off at most one row is
                // selected.
                System.Windows.Forms.Clipboard.SetText(this.listView1.SelectedItems[0].Text + "," + this.listView1.SelectedItems[0].SubItems[1].Text);

            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a web page with the default handler for the address. No error handling
            // surrounds this call.
            System.Diagnostics.Process.Start("https://vendor.example/group-policy-management-products/group-policy-compliance-manager");
        }

        //Load EULA
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Modal license window.
            EULA GPHEULA = new EULA();
            GPHEULA.ShowDialog();
        }

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal support window.
            support GPHSUP = new support();
            GPHSUP.ShowDialog();
        }

        private static bool pingHost(string hostname)
        {
            try
            {
                Ping p = new Ping();
                // One echo request with the default timeout. Send throws for names it cannot
                // resolve; the catch below treats that as no reply.
                System.Net.NetworkInformation.PingReply r = p.Send(hostname);

                // Any status other than Success, a timeout for example, returns false and leads
                // the caller to prompt the user.
                if (r.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception)
            {
                // Exceptions return false, so a bad name leads to the same prompt as a host that
                // does not reply.
                return false;
            }
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            // The picker is limited to computer objects in the enterprise domain and returns plain
            // names.
            ADPicker AP = new ADPicker();
            //Computers in the enterprise domain
            AP.DownlevelFilter = adPickerDownlevelFilter.DSOP_DOWNLEVEL_FILTER_COMPUTERS;
            // Uplevel and downlevel filters are both set to computers, so only computer accounts
            // can be picked.
            AP.UplevelFilter = adPickerUplevelFilter.DSOP_FILTER_COMPUTERS;
            AP.ReturnFormat = adPickerReturnFormat.Name;
            AP.ScopeType = adPickerScopeType.DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN;

            //Show AD Picker to allow user to select and populate a computer name
            if (AP.ShowDialog() == DialogResult.OK)
            {
                // Only the first returned value is used. Cancel leaves the typed text untouched.
                textBox_ComputerName.Text = AP.ReturnValues[0].ToString();
            }
        }

        private void linkLabelDetailView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        
            // Toggles which pane is visible. The link text always names the view the next click
            // will show; the designer starts with the summary browser visible and the list hidden.
            if (webBrowser_SummaryView.Visible == true)
            {
                    listView1.Visible = true;
                    webBrowser_SummaryView.Visible = false;
                    linkLabel_DetailView.Text = "Switch to Summary View";
            }
            else
            {
                if(webBrowser_SummaryView.Visible == false)
                {
                    webBrowser_SummaryView.Visible=true;
                    listView1.Visible = false;
                    linkLabel_DetailView.Text = "Switch to Detail View";
                }
            }
        }

        private void clearConnectionHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears both the drop-down and the saved list and saves at once. The text currently
            // typed stays in the box.
            textBox_ComputerName.Items.Clear();
            Settings.Default.RememberedNames.Clear();
            Settings.Default.Save();
        }

        private void groupPolicySolutionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a web page with the default handler.
                System.Diagnostics.Process.Start("http://www.vendor.example/products");
            }
            catch
            {
                // When the page cannot be opened, the address is shown in a message instead.
                System.Windows.Forms.MessageBox.Show("Visit http://www.vendor.example/products for more information about our " +
                    "powerful Group Policy Solutions!");
            }
            
        }
    }
}
