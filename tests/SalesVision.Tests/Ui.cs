using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SalesVision.Tests
{
    /// <summary>
    /// Works a window as a user would: finds its controls by name, and answers the message boxes
    /// that the code shows (Mono draws them as forms of its own), keeping their texts.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 50 };

        /// <summary>The texts of the message boxes answered so far.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The button pressed on each message box: Yes or OK by default.</summary>
        public DialogResult Answer = DialogResult.Yes;

        /// <summary>The file name given to file dialogs; they and other common dialogs are accepted.</summary>
        public string FileName;

        /// <summary>Gets each other modal window, once each time it is shown.</summary>
        public Action<Form> Modal;

        private readonly HashSet<Form> handled = new HashSet<Form>();

        public Ui()
        {
            timer.Tick += delegate
            {
                Form[] forms = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                handled.IntersectWith(forms);
                foreach (Form form in forms)
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = Answer;
                    }
                    else if (form.GetType().Name == "DialogForm" && handled.Add(form))
                    {
                        object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        if (dialog is FileDialog)
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = FileName;
                        ((Button)form.AcceptButton).PerformClick();
                    }
                    else if (Modal != null && form.Modal && handled.Add(form))
                    {
                        Modal(form);
                    }
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks the named button of the shown window.</summary>
        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            System.Windows.Forms.Application.DoEvents();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
