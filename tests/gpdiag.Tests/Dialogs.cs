using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace gpdiag.Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it lives, in turn, with the given actions, and
    /// records the text of each: a message box's message, or another dialog's title.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Queue<Action<Form>> answers;
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly Timer timer = new Timer { Interval = 50 };
        public readonly List<string> Seen = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += delegate { Answer(); };
            timer.Start();
        }

        /// <summary>
        /// Answers the dialogs after those already given, in turn.
        /// </summary>
        public void Then(params Action<Form>[] more)
        {
            foreach (Action<Form> answer in more)
                answers.Enqueue(answer);
        }

        void Answer()
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
            if (dialog == null)
                return;
            answered.Add(dialog);
            Seen.Add(TextOf(dialog));
            Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : Press("OK");
            // Answered from the message loop, so that a dialog it opens is answered in turn.
            dialog.BeginInvoke(answer, dialog);
        }

        static string TextOf(Form dialog)
        {
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return message != null ? (string)message.GetValue(dialog) : dialog.Text;
        }

        /// <summary>
        /// Clicks the dialog's button with this text, or closes a dialog that has none.
        /// </summary>
        public static Action<Form> Press(string button)
        {
            return dialog =>
            {
                Button found = Find<Button>(dialog, b => b.Text.Replace("&", "") == button);
                if (found != null)
                    found.PerformClick();
                else
                    dialog.Close();
            };
        }

        public static T Find<T>(Control parent, Func<T, bool> test) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found != null && test(found))
                    return found;
                found = Find(c, test);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
