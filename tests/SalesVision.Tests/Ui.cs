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

        /// <summary>Windows of this type are closed with OK as they show (the About window of a trial).</summary>
        public Type CloseWithOk;

        public Ui()
        {
            timer.Tick += delegate
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
                    {
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = Answer;
                    }
                    else if (form.GetType() == CloseWithOk && form.Visible && form.DialogResult == DialogResult.None)
                    {
                        form.DialogResult = DialogResult.OK;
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
