using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Exchanger.Tests
{
    /// <summary>
    /// Drives forms as a user would: their controls by field name, their handlers, the message
    /// boxes they show (read and answered with Cancel) and the dialogs they open (answered by the
    /// test).
    /// </summary>
    internal static class FormDriver
    {
        private static readonly BindingFlags all = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private static readonly FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", all);

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, all) == null) type = type.BaseType;
            return (T)type.GetField(name, all).GetValue(owner);
        }

        public static void SetText(object form, string control, string text)
        {
            Field<Control>(form, control).Text = text;
        }

        /// <summary>
        /// Types the password into a password dialog and presses its OK.
        /// </summary>
        public static void EnterPassword(Form dialog, string password)
        {
            SetText(dialog, "pTextBox", password);
            if (dialog.GetType().GetField("rTextBox", all) != null) SetText(dialog, "rTextBox", password);
            Invoke(dialog, "okButton_Click");
        }

        public static void Invoke(object form, string handler)
        {
            form.GetType().GetMethod(handler, all).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action; each dialog opened meanwhile goes once to answer, each message box is
        /// read and cancelled. Returns the messages.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            List<string> shown = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!open.Visible || !open.Modal || !answered.Add(open)) continue;
                        if (open.GetType() == messageText.DeclaringType)
                        {
                            shown.Add((string)messageText.GetValue(open));
                            open.DialogResult = DialogResult.Cancel;
                        }
                        else if (answer != null)
                        {
                            answer(open);
                        }
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>
        /// Runs the handler, then pumps messages until the form's worker is done.
        /// </summary>
        public static List<string> Click(Form form, string handler, Action<Form> answer = null)
        {
            return Run(() =>
            {
                Invoke(form, handler);
                FieldInfo worker = form.GetType().GetField("mBackgroundWorker", all);
                DateTime end = DateTime.Now.AddSeconds(30);
                while (worker != null && ((BackgroundWorker)worker.GetValue(form)).IsBusy && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }, answer);
        }
    }
}
