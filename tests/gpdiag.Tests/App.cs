using System.Reflection;
using System.Windows.Forms;
using gpdiag.solnotia.com;

namespace gpdiag.Tests
{
    /// <summary>
    /// Starts the main window as Program.Main does, with the intro answered by Continue, and
    /// reaches its controls and handlers.
    /// </summary>
    static class App
    {
        public static Form1 Start()
        {
            Form1 form = new Form1();
            using (new Dialogs(Dialogs.Press("Continue")))
                form.Show();
            return form;
        }

        public static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Types the name into the computer-name box and presses Connect.
        /// </summary>
        public static void Connect(Form1 form, string name)
        {
            Get<ComboBox>(form, "textBox_ComputerName").Text = name;
            Get<Button>(form, "button_Connect").PerformClick();
        }

        public static void Click(Form1 form, string menuItem)
        {
            Get<ToolStripItem>(form, menuItem).PerformClick();
        }
    }
}
