/*
 * Checks the dialogs without showing them. Every dialog must build with a title, and the password
 * dialogs must stay open and hold no password on bad input. Forms already built must switch
 * language when translated in place, and the saved culture must read back as saved. These tests
 * change the thread's cultures and the stored culture, so the class puts both back.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Exchanger.Global;
using Exchanger.Help;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// The dialogs the program opens, their password checks and the language switch.
    /// </summary>
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Captured when xUnit creates the instance for a test. Dispose, which xUnit calls after
        /// that test, restores them, so a culture switch here cannot change the text other tests
        /// see.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        [Fact]
        public void EachDialogBuildsFromItsResources()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pw", out holder);
            // SettingsForm is built once for each value 0 to 3 of its third argument.
            Form[] forms =
            {
                new SettingsForm(holder, settings, 0), new SettingsForm(holder, settings, 1),
                new SettingsForm(holder, settings, 2), new SettingsForm(holder, settings, 3),
                new TimeForm(settings), new SetPasswordForm(), new ChangePasswordForm(), new InputPasswordForm(),
                new IdPasswordForm(settings), new AboutForm(settings), new X509StoreForm()
            };
            foreach (Form form in forms)
            {
                // The form's Name is the failure message, so a dialog without a title is named.
                Assert.False(string.IsNullOrEmpty(form.Text), form.Name);
                form.Dispose();
            }
        }

        [Fact]
        public void SetPasswordFormRefusesADifferentRepeat()
        {
            using (SetPasswordForm form = new SetPasswordForm())
            {
                form.Controls["pTextBox"].Text = "one";
                form.Controls["rTextBox"].Text = "two";
                // The handler is called directly; a repeat that differs leaves DialogResult at
                // None and Password unset.
                FormDriver.Invoke(form, "okButton_Click");
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Null(form.Password);
            }
        }

        [Fact]
        public void InputPasswordFormRefusesAnEmptyPassword()
        {
            using (InputPasswordForm form = new InputPasswordForm())
            {
                // With the password box left empty, ok does not close the dialog.
                FormDriver.Invoke(form, "okButton_Click");
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Null(form.Password);
            }
        }

        [Fact]
        public void TranslateFormToTurnsBuiltFormsEnglish()
        {
            // Both forms are built under Russian first, so their starting text is the Russian one.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru-RU");
            using (InputPasswordForm form = new InputPasswordForm())
            using (HistoryForm history = new HistoryForm())
            {
                // The grid sits inside other controls, so Find searches all children.
                DataGridViewColumn column = ((DataGridView)history.Controls.Find("mDataGridView", true)[0]).Columns[0];
                Assert.Equal("Отмена", form.Controls["cButton"].Text);
                Assert.Equal("Час", column.HeaderText);

                // After the UI culture is switched, TranslateFormTo rewrites the title, the button
                // and the grid header of the forms already built.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                LocalizableUtils.TranslateFormTo(form);
                LocalizableUtils.TranslateFormTo(history);
                Assert.Equal("Enter password", form.Text);
                Assert.Equal("Cancel", form.Controls["cButton"].Text);
                Assert.Equal("Hour", column.HeaderText);
            }
        }

        [Fact]
        public void SavedCultureIsLoadedBack()
        {
            // The stored culture is read first and written back in finally, so the stored setting
            // is left as found even if an assertion fails.
            CultureInfo before = LocalizableUtils.LoadCulture();
            try
            {
                LocalizableUtils.SaveCulture(new CultureInfo("en-US"));
                Assert.Equal("en-US", LocalizableUtils.LoadCulture().Name);
                LocalizableUtils.SaveCulture(new CultureInfo("ru-RU"));
                Assert.Equal("ru-RU", LocalizableUtils.LoadCulture().Name);
            }
            finally
            {
                LocalizableUtils.SaveCulture(before);
            }
        }
    }
}
