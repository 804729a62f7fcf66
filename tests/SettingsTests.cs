/*
 * Exercises the encrypted profile end to end: creating and reloading ExchangeSettings under the
 * key from SettingsKeyHolder, changing the profile password, refusing a forged license, and the
 * purses and password parts of SettingsForm. Each test starts from TestProfile.Create, which
 * deletes Settings.xml first. A settings object reaches disk only through Save, and a new
 * ExchangeSettings built from the key shows what was stored. Wrong passwords surface from the
 * holder as CryptographicException.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Properties;
using Exchanger.Security;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// Encrypted settings, the profile password and the license check.
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreCreatedLoadedChangedAndSavedEncrypted()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("first", out holder);
            Assert.Equal(TestProfile.WMID, settings.OwnerWmId.ToString());
            Assert.False(settings.IsClassicKeyExist);
            // The WMID must not appear as plain text in the file, which shows that the settings
            // are stored encrypted.
            Assert.DoesNotContain(TestProfile.WMID, File.ReadAllText(TestProfile.SettingsPath));

            settings.WMRPurse = new Purse(CType.WMR, 42);
            settings.FRefreshTime = new[] { 5, 10 };
            settings.Save();

            // The reload uses a new holder built from the password alone, so the saved purse and
            // refresh times must survive opening the key again, not just the object in memory.
            ExchangeSettings loaded = new ExchangeSettings(new SettingsKeyHolder(TestProfile.Password("first")).SettingsKey);
            // Worked: purse number 42 prints as R followed by the number padded to twelve digits,
            // "R000000000042".
            Assert.Equal("R000000000042", loaded.WMRPurse.ToString());
            Assert.Equal(new[] { 5, 10 }, loaded.FRefreshTime);
            // A purse's currency must match the property it is assigned to, so a WME purse given
            // to WMZPurse throws.
            Assert.Throws<ArgumentException>(() => loaded.WMZPurse = new Purse(CType.WME, 1));
        }

        [Fact]
        public void ChangedPasswordOpensTheProfileAndTheOldIsRefused()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("old", out holder);
            // Opening and changing with a wrong password both throw before anything is written, so
            // "old" still opens the profile below.
            Assert.Throws<CryptographicException>(() => new SettingsKeyHolder(TestProfile.Password("wrong")));
            Assert.Throws<CryptographicException>(() => SettingsKeyHolder.ChangePassword(TestProfile.Password("wrong"), TestProfile.Password("new")));

            SettingsKeyHolder.ChangePassword(TestProfile.Password("old"), TestProfile.Password("new"));
            // From here the old password is refused.
            Assert.Throws<CryptographicException>(() => new SettingsKeyHolder(TestProfile.Password("old")));
            settings.UseToken = true;
            settings.Save();

            SettingsKeyHolder reopened = new SettingsKeyHolder(TestProfile.Password("new"));
            // The profile keeps its UId, and settings saved with the holder opened before the
            // change load through the new password. This shows the change protects the same
            // settings key under the new password.
            Assert.Equal(holder.UId, reopened.UId);
            Assert.True(new ExchangeSettings(reopened.SettingsKey).UseToken);
        }

        [Fact]
        public void LicenseWithABadSignatureIsRefused()
        {
            XmlDocument license = new XmlDocument();
            // The license carries the WMID but a signature that was never made over it, so IsValid
            // must refuse it.
            license.LoadXml("<license><wmIdNode>" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(TestProfile.WMID)) +
                "</wmIdNode><signature>" + Convert.ToBase64String(new byte[128]) + "</signature></license>");
            Assert.False(LicenseHelper.IsValid(license.OuterXml));

            // Encrypted with the system password and saved next to the executable as License.lic,
            // the license must make MainForm throw LicenseException even though the profile itself
            // is valid.
            Crypto.Encrypt(license.DocumentElement, Crypto.ByteArrayToSecureString(Crypto.GetSystemPassword()));
            string path = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "License.lic");
            license.Save(path);
            try
            {
                SettingsKeyHolder holder;
                ExchangeSettings settings = TestProfile.Create("pass", out holder);
                Assert.Throws<LicenseException>(() => new MainForm(holder, settings));
            }
            finally
            {
                // The file is removed even when the assertion fails, so later tests start without
                // this license.
                File.Delete(path);
            }
        }
        [Fact]
        public void PursesTabRefusesAWrongPurseAndSavesARightOne()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pass", out holder);
            // Light mode is saved before the form opens, to show that OK with untouched fields
            // keeps it.
            settings.Mode = ExchangeSettings.AuthenticationMode.Light;
            settings.Save();
            using (SettingsForm form = new SettingsForm(holder, settings, 3))
            {
                form.Show();
                FormDriver.Click(form, "okButton_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(ExchangeSettings.AuthenticationMode.Light, new ExchangeSettings(holder.SettingsKey).Mode);

            using (SettingsForm form = new SettingsForm(holder, settings, 3))
            {
                form.Show();
                // A number with the E letter in the WMZ field is reported as the wrong purse type.
                // "R12" in the WMR field is reported as wrong data. Each field gets its own error,
                // and the form stays open with DialogResult.None.
                FormDriver.SetText(form, "wmzTextBox", "E000000000001");
                FormDriver.SetText(form, "wmrTextBox", "R12");
                FormDriver.Click(form, "okButton_Click");
                ErrorProvider errors = FormDriver.Field<ErrorProvider>(form, "mErrorProvider");
                Assert.Equal(Resources.WrongPurseType, errors.GetError(FormDriver.Field<Control>(form, "wmzTextBox")));
                Assert.Equal(Resources.WrongData, errors.GetError(FormDriver.Field<Control>(form, "wmrTextBox")));
                Assert.Equal(DialogResult.None, form.DialogResult);

                FormDriver.SetText(form, "wmzTextBox", "Z000000000001");
                // A bare "R" is accepted and clears the purse, so WMRPurse loads back as null.
                FormDriver.SetText(form, "wmrTextBox", "R");
                FormDriver.Click(form, "okButton_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            ExchangeSettings loaded = new ExchangeSettings(holder.SettingsKey);
            Assert.Equal("Z000000000001", loaded.WMZPurse.ToString());
            Assert.Null(loaded.WMRPurse);
        }

        [Fact]
        public void CommonTabChangesThePasswordOfProfileAndKey()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("old", out holder);
            // A classic key saved under the old password means the password change has a key to
            // re-protect as well.
            KeySafe.SaveKey(new WebMoney.SignerFX.KeeperKey(new byte[66], new byte[66]), holder, TestProfile.Password("old"));
            settings.IsClassicKeyExist = true;
            // On its own, ChangePasswordForm with only the old password filled in must not close
            // with OK.
            using (ChangePasswordForm dialog = new ChangePasswordForm())
            {
                FormDriver.SetText(dialog, "opTextBox", "old");
                FormDriver.Invoke(dialog, "okButton_Click");
                Assert.Equal(DialogResult.None, dialog.DialogResult);
            }
            using (SettingsForm form = new SettingsForm(holder, settings, 0))
            {
                // The callback answers the dialog the button opens. First a wrong old password is
                // given, which yields exactly one message; then the right one, which yields none.
                Action<Form> answer = dialog =>
                {
                    FormDriver.SetText(dialog, "opTextBox", "bad");
                    FormDriver.EnterPassword(dialog, "new");
                };
                Assert.Single(FormDriver.Click(form, "cPasswButton_Click", answer));
                answer = dialog =>
                {
                    FormDriver.SetText(dialog, "opTextBox", "old");
                    FormDriver.EnterPassword(dialog, "new");
                };
                Assert.Empty(FormDriver.Click(form, "cPasswButton_Click", answer));
            }
            // Afterwards the profile opens only with the new password. LoadKey under "new" shows
            // the classic key was saved again under it.
            Assert.Throws<CryptographicException>(() => new SettingsKeyHolder(TestProfile.Password("old")));
            new SettingsKeyHolder(TestProfile.Password("new"));
            KeySafe.LoadKey(holder, TestProfile.Password("new"));
        }
    }
}
