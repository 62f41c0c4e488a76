using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace mibeDex.Tests.BuilderUI
{
    /// <summary>
    /// Answers the modal windows a click opens, as a user would, from a timer on the UI thread:
    /// message boxes (their text is kept; the next queued answer, else OK), file dialogs (the next
    /// queued file name is typed in) and other dialogs (their title is kept and they are closed).
    /// The build's progress window is left to close itself.
    /// </summary>
    internal sealed class UiDriver : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        public readonly Queue<string> Files = new Queue<string>();

        public UiDriver()
        {
            // Mono's file dialogs open on the desktop folder and refuse every file name while it is missing (a new machine has none).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            timer.Tick += (s, e) => Answer();
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!form.Visible || !form.Modal || handled.Contains(form) || form.GetType().Name == "InfoForm") continue;
                handled.Add(form);
                string type = form.GetType().Name;
                if (type == "MessageBoxForm")
                {
                    Seen.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                }
                else if (type == "DialogForm" && Files.Count > 0)
                {
                    Seen.Add("file: " + form.Text);
                    Controls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Files.Dequeue();
                    // Clicked from the message loop, not from this tick: a message box the dialog opens is answered by later ticks.
                    form.BeginInvoke(new MethodInvoker(((Button)form.AcceptButton).PerformClick));
                }
                else
                {
                    Seen.Add("form: " + form.Text);
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        /// <summary>Pumps the UI thread until the condition holds; false after the timeout.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>A private field, looked up through the base classes.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }
    }
}
