/*
 * Builds profiles the way a first run does: it deletes Settings.xml, creates a key holder under
 * the password, writes settings for the fixed WMID and loads them back. CreateForBids adds a purse
 * for every currency, sets the token and classic key flags, saves, and starts StandIn, so tests
 * that place bids use it. Password turns plain text into read-only SecureStrings for the holder,
 * key files and dialogs.
 */
using System.IO;
using System.Security;
using System.Windows.Forms;
using Exchanger.BO;
using Exchanger.Global;

namespace Exchanger.Tests
{
    /// <summary>
    /// A profile made as the first run makes it: profile key under a password, Settings.xml for
    /// the WMID, then loaded.
    /// </summary>
    internal static class TestProfile
    {
        public const string WMID = "123456789012";

        public static SecureString Password(string text)
        {
            SecureString password = new SecureString();
            foreach (char c in text) password.AppendChar(c);
            password.MakeReadOnly();
            return password;
        }

        public static string SettingsPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings.xml"); }
        }

        public static ExchangeSettings Create(string password, out SettingsKeyHolder holder)
        {
            // Deleting first means every profile starts from a new file, whatever earlier tests
            // left behind.
            File.Delete(SettingsPath);
            holder = SettingsKeyHolder.Create(Password(password));
            ExchangeSettings.Create(holder.SettingsKey, WMID);
            // The returned object is a fresh load from the file, not the object that
            // ExchangeSettings.Create wrote.
            return new ExchangeSettings(holder.SettingsKey);
        }

        /// <summary>
        /// Purses for every currency, requests signed through the token stand-in.
        /// </summary>
        public static ExchangeSettings CreateForBids(out SettingsKeyHolder holder)
        {
            ExchangeSettings settings = Create("pass", out holder);
            // Each purse is built with the currency of the property it is assigned to, since a
            // mismatch makes the setter throw.
            settings.WMZPurse = new Purse(CType.WMZ, 100000000001);
            settings.WMEPurse = new Purse(CType.WME, 100000000002);
            settings.WMRPurse = new Purse(CType.WMR, 100000000003);
            settings.WMUPurse = new Purse(CType.WMU, 100000000004);
            settings.WMBPurse = new Purse(CType.WMB, 100000000005);
            settings.WMYPurse = new Purse(CType.WMY, 100000000006);
            settings.WMGPurse = new Purse(CType.WMG, 100000000007);
            // Both flags are saved together so requests can be signed through the token without a
            // key file.
            settings.UseToken = true;
            settings.IsClassicKeyExist = true;
            settings.Save();
            StandIn.Start();
            return settings;
        }
    }
}
