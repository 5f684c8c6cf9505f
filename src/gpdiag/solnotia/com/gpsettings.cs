namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Shows a GPO's settings report (listView1_ItemSelectionChanged).
    /// </summary>
    public class gpsettings : BrowserWindow
    {
        public gpsettings() : base("webBrowser_GPSettings")
        {
        }
    }
}
