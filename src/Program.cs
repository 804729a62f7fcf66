/*
 * Starts the application: it sets visual styles and the UI culture, then checks the license, then
 * opens the main window for the licensed WMID. Run either creates the password, the profile key
 * and the settings on first run, or signs in through SignIn. A session is opened only when the
 * settings hold a classic key. The password from either path is passed on to CreateSession.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;
using Exchanger.Global;
using Exchanger.Properties;
using Exchanger.Security;

namespace Exchanger
{
    internal static class Program
    {
        /// <summary>
        /// License first; then the first run (new password, profile key, Settings.xml) or the
        /// sign-in; then the session when a classic key is stored; then the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The culture is set before any form is created, so the forms load their resources in
            // that language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Help.LocalizableUtils.LoadCulture();

            LicenseHelper licenseHelper;
            try
            {
                // If the license check fails, its message is shown and the program ends before any
                // settings are read or created.
                licenseHelper = new LicenseHelper();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Run(licenseHelper.WmId);
        }

        /// <summary>
        /// Everything after the license check, for the licensed WMID.
        /// </summary>
        internal static void Run(string wmId)
        {
            SettingsKeyHolder securitySettings;
            SecureString password;
            if (!ExchangeSettings.Exists)
            {
                using (SetPasswordForm setPasswordForm = new SetPasswordForm())
                {
                    if (DialogResult.OK != setPasswordForm.ShowDialog())
                    {
                        return;
                    }
                    // A copy is taken inside the using block, so the password is still available
                    // after the dialog is disposed.
                    password = setPasswordForm.Password.Copy();
                }
                // On first run the profile key comes from the new password, and the settings are
                // created with that key and the licensed WMID.
                securitySettings = SettingsKeyHolder.Create(password);
                ExchangeSettings.Create(securitySettings.SettingsKey, wmId);
            }
            else
            {
                securitySettings = SignIn(out password);
                if (securitySettings == null)
                {
                    return;
                }
            }

            ExchangeSettings exchangeSettings = new ExchangeSettings(securitySettings.SettingsKey);
            // Without a stored classic key no session is created, and the password is not used
            // after this point.
            if (exchangeSettings.IsClassicKeyExist)
            {
                securitySettings.CreateSession(password);
            }

            try
            {
                // A LicenseException thrown while the main window runs is shown as an error; other
                // exceptions are not caught here.
                Application.Run(new MainForm(securitySettings, exchangeSettings));
            }
            catch (LicenseException ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks the password until it opens the profile key; null when the user cancels.
        /// </summary>
        internal static SettingsKeyHolder SignIn(out SecureString password)
        {
            // The loop repeats until the password opens the profile key or the user cancels. Any
            // exception from the SettingsKeyHolder constructor counts as a wrong password.
            while (true)
            {
                using (InputPasswordForm inputPasswordForm = new InputPasswordForm())
                {
                    if (DialogResult.OK != inputPasswordForm.ShowDialog())
                    {
                        password = null;
                        return null;
                    }
                    password = inputPasswordForm.Password;
                }
                try
                {
                    return new SettingsKeyHolder(password);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.WrongPassword, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
