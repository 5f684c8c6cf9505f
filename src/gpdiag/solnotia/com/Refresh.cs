using System;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Triggers a Group Policy refresh on the connected computer: gprefresh.refresh reads the
    /// gpupdate switches from this dialog's check boxes.
    /// </summary>
    public partial class Refresh : Form
    {
        private readonly string m_computer, m_user, m_password;

        public Refresh(string computer, string user, string password)
        {
            InitializeComponent();
            m_computer = computer;
            m_user = user;
            m_password = password;
            label_Target.Text = "Target computer: " + computer;
        }

        private void button_Refresh_Click(object sender, EventArgs e)
        {
            gprefresh.refresh(m_computer, m_user, m_password, this);
            Close();
        }
    }
}
