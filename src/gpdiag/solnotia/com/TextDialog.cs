using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// A dialog showing a read-only text with OK: the base of the Help menu's text dialogs.
    /// </summary>
    public partial class TextDialog : Form
    {
        public TextDialog(string title, string text)
        {
            InitializeComponent();
            Text = title;
            textBox_Text.Text = text;
        }
    }
}
