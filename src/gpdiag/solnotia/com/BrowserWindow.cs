using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// A window filled by a web browser that the caller finds by name and points at a report.
    /// </summary>
    public partial class BrowserWindow : Form
    {
        public BrowserWindow(string browserName)
        {
            InitializeComponent();
            webBrowser.Name = browserName;
        }
    }
}
