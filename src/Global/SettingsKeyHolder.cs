using System;
using System.Security;
using System.Security.Cryptography;
using Exchanger.Security;

namespace Exchanger.Global
{
    /// <summary>
    /// Holds the key of Settings.xml. The key is random, made once, and kept in Storage encrypted
    /// under the user's password plus the system password, so a password change re-encrypts only
    /// the stored key and never Settings.xml.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed class SettingsKeyHolder
    {
        private const string STORAGE_NAME = "SettingsKey";
        private const int KEY_LEN = 32;

        /// <summary>
        /// Opens the stored key with the password; a wrong password throws CryptographicException.
        /// </summary>
        public SettingsKeyHolder(SecureString password)
        {
            byte[] key = loadKey(password);
            try
            {
                SettingsKey = Crypto.ByteArrayToSecureString(key);
                using (SHA1 sha = SHA1.Create())
                {
                    UId = BitConverter.ToString(sha.ComputeHash(key)).Replace("-", string.Empty);
                }
            }
            finally
            {
                Array.Clear(key, 0, key.Length);
            }
        }

        public SecureString SettingsKey { get; private set; }

        /// <summary>
        /// Names this profile's entries in Storage.
        /// </summary>
        public string UId { get; private set; }

        public SecureString SessionKey { get; private set; }

        /// <summary>
        /// Makes a new profile key and stores it under the password. First run only: the key of an
        /// existing Settings.xml is lost.
        /// </summary>
        public static SettingsKeyHolder Create(SecureString password)
        {
            byte[] key = new byte[KEY_LEN];
            RandomNumberGenerator.Create().GetBytes(key);
            try
            {
                saveKey(key, password);
            }
            finally
            {
                Array.Clear(key, 0, key.Length);
            }
            return new SettingsKeyHolder(password);
        }

        public void CreateSession(SecureString password)
        {
            SessionKey = KeySafe.LoadKey(this, password);
        }

        public void ClearSession()
        {
            KeySafe.ClearSessionKey(this);
            SessionKey = null;
        }

        /// <summary>
        /// Re-encrypts the stored key; a wrong old password throws before anything is written.
        /// </summary>
        public static void ChangePassword(SecureString oldPassword, SecureString newPassword)
        {
            byte[] key = loadKey(oldPassword);
            try
            {
                saveKey(key, newPassword);
            }
            finally
            {
                Array.Clear(key, 0, key.Length);
            }
        }

        private static byte[] loadKey(SecureString password)
        {
            byte[] encryptionKey = getEncryptionKey(password);
            try
            {
                return Crypto.Decrypt(Storage.LoadDataFromStorage(STORAGE_NAME), encryptionKey);
            }
            finally
            {
                Array.Clear(encryptionKey, 0, encryptionKey.Length);
            }
        }

        private static void saveKey(byte[] key, SecureString password)
        {
            byte[] encryptionKey = getEncryptionKey(password);
            try
            {
                Storage.SaveDataInStorage(STORAGE_NAME, Crypto.Encrypt(key, encryptionKey));
            }
            finally
            {
                Array.Clear(encryptionKey, 0, encryptionKey.Length);
            }
        }

        /// <summary>
        /// The password bytes followed by the system password, as KeySafe combines them.
        /// </summary>
        private static byte[] getEncryptionKey(SecureString password)
        {
            if (password == null) throw new ArgumentNullException("password");
            byte[] passwordBytes = Crypto.SecureStringToByteArray(password);
            byte[] systemPassword = Crypto.GetSystemPassword();
            try
            {
                return KeySafe.Combine(passwordBytes, systemPassword);
            }
            finally
            {
                Array.Clear(passwordBytes, 0, passwordBytes.Length);
                Array.Clear(systemPassword, 0, systemPassword.Length);
            }
        }
    }
}
