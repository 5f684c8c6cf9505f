using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Explains a flagged row: listView1_ItemSelectionChanged fills the problem and its
    /// resolution from moreInfo.xml and places the dialog.
    /// </summary>
    public partial class Assist : Form
    {
        public Assist()
        {
            InitializeComponent();
        }
    }
}
