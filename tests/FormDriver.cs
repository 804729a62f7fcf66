using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Exchanger.Tests
{
    /// <summary>
    /// Drives a form as a user would: its controls by field name, its handlers, and the message
    /// boxes it shows, which are read and answered with Cancel.
    /// </summary>
    internal static class FormDriver
    {
        private static readonly FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void SetText(Form form, string control, string text)
        {
            Field<Control>(form, control).Text = text;
        }

        /// <summary>
        /// Runs the handler, then pumps messages until the form's worker is done; returns the
        /// messages shown.
        /// </summary>
        public static List<string> Click(Form form, string handler)
        {
            List<string> shown = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open.GetType() == messageText.DeclaringType && open.Visible)
                        {
                            shown.Add((string)messageText.GetValue(open));
                            open.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                DateTime end = DateTime.Now.AddSeconds(30);
                while (Field<System.ComponentModel.BackgroundWorker>(form, "mBackgroundWorker").IsBusy && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            return shown;
        }
    }
}
