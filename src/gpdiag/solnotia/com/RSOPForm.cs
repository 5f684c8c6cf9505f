namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Shows the GP Results (RSOP) report (createRSOPReportToolStripMenuItem_Click).
    /// </summary>
    public class RSOPForm : BrowserWindow
    {
        public RSOPForm() : base("webBrowser_RSOP")
        {
        }
    }
}
