using System;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    /// <summary>
    /// Shown modally by Form1_Load before anything else: Continue goes on to the GP Health
    /// Reporter, Exit ends the application.
    /// </summary>
    public partial class Intro : Form
    {
        public Intro()
        {
            InitializeComponent();
        }

        // The intro is shown from Form1_Load, before the message loop of Application.Run is
        // running, so the process itself is ended.
        private void button_Exit_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
