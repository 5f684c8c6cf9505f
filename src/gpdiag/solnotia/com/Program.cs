using System;
using System.Windows.Forms;

namespace gpdiag.solnotia.com
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop on this STA thread until Form1 closes.
            Application.Run(new Form1());
        }    // end method - Main()
    }        // end class  - Program    
}            // namespace full  - gpdiag.solnotia.com
