using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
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
        /// Calls one of the form's event handlers, for events that can't be raised from outside.
        /// </summary>
        public static void Raise(Form form, string handler, EventArgs e)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, e });
        }

        /// <summary>
        /// Types the name into the computer-name box and presses Connect.
        /// </summary>
        public static void Connect(Form1 form, string name)
        {
            Get<ComboBox>(form, "textBox_ComputerName").Text = name;
            Get<Button>(form, "button_Connect").PerformClick();
        }

        public static void Click(Form form, string item)
        {
            Get<ToolStripItem>(form, item).PerformClick();
        }

        public static List<ListViewItem> Rows(Form1 form)
        {
            return form.listView1.Items.Cast<ListViewItem>().ToList();
        }

        public static ListViewItem Row(Form1 form, string label, string group = null)
        {
            return Rows(form).First(r => r.Text.StartsWith(label) && (group == null || r.Group.Header == group));
        }

        public static string Status(ListViewItem row)
        {
            return row.SubItems[1].Text;
        }

        public static string Temp(string file)
        {
            return Path.Combine(Environment.GetEnvironmentVariable("temp"), file);
        }

        /// <summary>
        /// Serves WMI from a changed copy of the stand-in repository until disposed.
        /// </summary>
        public static IDisposable Wmi(Action<XmlDocument> change)
        {
            XmlDocument repository = new XmlDocument();
            repository.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml"));
            change(repository);
            string file = Temp("repository.xml");
            repository.Save(file);
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", file);
            return new Undo(() => Environment.SetEnvironmentVariable("WMI_REPOSITORY", null));
        }

        public static XmlElement Instance(XmlDocument repository, string className)
        {
            return (XmlElement)repository.SelectSingleNode("//class[@name='" + className + "']/instance");
        }

        public sealed class Undo : IDisposable
        {
            readonly Action undo;
            public Undo(Action undo) { this.undo = undo; }
            public void Dispose() { undo(); }
        }
    }

    /// <summary>
    /// A started main window, with its later dialogs answered in turn by the given actions.
    /// </summary>
    sealed class Form1Scope : IDisposable
    {
        public readonly Form1 Form;
        public readonly Dialogs Dialogs;

        public Form1Scope(params Action<Form>[] answers)
        {
            Form = App.Start();
            Dialogs = new Dialogs(answers);
        }

        public void Dispose()
        {
            Dialogs.Dispose();
            Form.Dispose();
        }
    }
}
