using System;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Asks for the alternate credentials used to connect to a remote computer.
    /// </summary>
    public partial class Form_Credentials : Form
    {
        // DOMAIN\user or user@domain as typed, or null when no name was typed
        public string m_connectUser;
        public string m_connectPwd;

        public Form_Credentials()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            m_connectUser = textBox_User.Text == "" ? null : textBox_User.Text;
            m_connectPwd = textBox_Password.Text;
        }
    }
}
