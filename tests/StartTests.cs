/*
 * Runs the program's start through its entry points. The private Main is called by reflection for
 * the license check, and Program.Run is given a WMID so it starts past that check, for the first
 * run and the sign-in. FormDriver.Run collects the texts of the messages shown and answers each
 * dialog through the callback. The thread's UI culture is restored after each test, in case the
 * start changes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exchanger.Global;
using Exchanger.Properties;
using Exchanger.Security;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// The start: the license first, then the first run or the sign-in, which are
    /// tried from behind the license check; the main window's own check then refuses.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        [Fact]
        public void WithoutALicenseTheStartShowsItsMessageAndEnds()
        {
            // With neither Settings.xml nor License.lic present, Main must show only the
            // LicenseException message and write no profile.
            File.Delete(TestProfile.SettingsPath);
            File.Delete(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "License.lic"));
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(new LicenseException(typeof(LicenseHelper)).Message, Assert.Single(FormDriver.Run(() => main.Invoke(null, null))));
            Assert.False(File.Exists(TestProfile.SettingsPath));
        }

        [Fact]
        public void FirstRunCreatesTheProfileForTheLicensedWmId()
        {
            File.Delete(TestProfile.SettingsPath);
            // Answering the one password dialog with "new one" creates a profile that opens with
            // that password and belongs to the given WMID.
            List<string> shown = FormDriver.Run(() => Program.Run(TestProfile.WMID), dialog => FormDriver.EnterPassword(dialog, "new one"));

            Assert.Single(shown);
            ExchangeSettings settings = new ExchangeSettings(new SettingsKeyHolder(TestProfile.Password("new one")).SettingsKey);
            Assert.Equal(TestProfile.WMID, settings.OwnerWmId.ToString());
        }

        [Fact]
        public void SignInAsksAgainAfterAWrongPasswordAndCreatesTheSession()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pass", out holder);
            // Prepares a profile with a saved classic key and an existing session, then keeps the
            // session bytes for comparison.
            KeySafe.SaveKey(new WebMoney.SignerFX.KeeperKey(new byte[66], new byte[66]), holder, TestProfile.Password("pass"));
            holder.CreateSession(TestProfile.Password("pass"));
            settings.IsClassicKeyExist = true;
            settings.Save();
            byte[] session = Storage.LoadDataFromStorage(holder.UId + "_TEMP");

            Queue<string> passwords = new Queue<string>(new[] { "wrong", "pass" });
            // "wrong" first yields WrongPassword, and "pass" then signs in. Both passwords are
            // used up, and the session entry changes, so the sign-in writes a new session.
            List<string> shown = FormDriver.Run(() => Program.Run(TestProfile.WMID), dialog => FormDriver.EnterPassword(dialog, passwords.Dequeue()));

            Assert.Equal(Resources.WrongPassword, shown[0]);
            Assert.Equal(2, shown.Count);
            Assert.Empty(passwords);
            Assert.NotEqual(session, Storage.LoadDataFromStorage(holder.UId + "_TEMP"));
        }
    }
}
