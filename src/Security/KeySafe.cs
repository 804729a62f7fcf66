/*
 * Keeps a signing key's exponent and modulus in Storage, encrypted under the user's password
 * joined with a system password, and signs text through a short-lived copy of it. SaveKey writes
 * the password-protected record. LoadKey decrypts that record, re-encrypts it under a random
 * session key in a separate slot and returns the session key. SignString needs
 * securitySettings.SessionKey to hold that returned key so it can decrypt the slot. ChangePassword
 * rewrites only the main record, while ClearKey deletes both records and ClearSessionKey deletes
 * only the session slot. Each method that builds key bytes zeroes its buffers in a finally block,
 * even when a step throws.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using Exchanger.Global;
using WebMoney.SignerFX;
namespace Exchanger.Security;

[System.Diagnostics.DebuggerNonUserCode]
static class KeySafe
{
    private const string TEMP_STORAGE_NAME = "_TEMP";
    private const int INT_BYTES = 4;

    public static void SaveKey(KeeperKey bKeys, SettingsKeyHolder securitySettings, SecureString securePassword)
    {
        if (bKeys == null)
            throw new ArgumentNullException("bKeys");
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");
        if (securePassword == null)
            throw new ArgumentNullException("securePassword");
        // An empty password is rejected with ArgumentOutOfRangeException, separately from the null
        // case.
        if (securePassword.Length <= 0)
            throw new ArgumentOutOfRangeException("securePassword");

        byte[] passwordBytes = null;
        byte[] systemPassword = null;
        byte[] encryptionKey = null;
        byte[] keyData = null;

        try
        {
            passwordBytes = Crypto.SecureStringToByteArray(securePassword);
            systemPassword = Crypto.GetSystemPassword();
            // The encryption key is the password bytes followed by the system password bytes, so
            // the same password yields a different key whenever GetSystemPassword returns
            // different bytes.
            encryptionKey = Combine(passwordBytes, systemPassword);

            byte[] exponent = bKeys.D;
            byte[] modulus = bKeys.Modulus;

            // Record layout is a 4-byte exponent length, the exponent, a 4-byte modulus length and
            // the modulus, with lengths in BitConverter's machine byte order; with a 64-byte
            // exponent and modulus the record is 4+64+4+64 = 136 bytes, the modulus length sits at
            // offset 68 and the modulus starts at 72.
            keyData = new byte[INT_BYTES + exponent.Length + INT_BYTES + modulus.Length];
            Array.Copy(BitConverter.GetBytes(exponent.Length), 0, keyData, 0, INT_BYTES);
            Buffer.BlockCopy(exponent, 0, keyData, INT_BYTES, exponent.Length);
            Array.Copy(BitConverter.GetBytes(modulus.Length), 0, keyData, INT_BYTES + exponent.Length, INT_BYTES);
            Buffer.BlockCopy(modulus, 0, keyData, INT_BYTES + exponent.Length + INT_BYTES, modulus.Length);

            byte[] encrypted = Crypto.Encrypt(keyData, encryptionKey);
            Storage.SaveDataInStorage(securitySettings.UId, encrypted);
        }
        finally
        {
            Clear(passwordBytes);
            Clear(systemPassword);
            Clear(encryptionKey);
            Clear(keyData);
        }
    }

    public static SecureString LoadKey(SettingsKeyHolder securitySettings, SecureString securePassword)
    {
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");
        if (securePassword == null)
            throw new ArgumentNullException("securePassword");
        if (securePassword.Length <= 0)
            throw new ArgumentOutOfRangeException("securePassword");

        byte[] passwordBytes = null;
        byte[] systemPassword = null;
        byte[] encryptionKey = null;
        byte[] sessionBytes = null;
        byte[] sessionEncryptionKey = null;
        byte[] keyData = null;
        SecureString sessionKey;

        try
        {
            passwordBytes = Crypto.SecureStringToByteArray(securePassword);
            systemPassword = Crypto.GetSystemPassword();
            encryptionKey = Combine(passwordBytes, systemPassword);

            byte[] stored = Storage.LoadDataFromStorage(securitySettings.UId);
            keyData = Crypto.Decrypt(stored, encryptionKey);

            // Twenty random bytes, none of them zero, form the session key, which is unrelated to
            // the password.
            sessionBytes = new byte[20];
            RandomNumberGenerator.Create().GetNonZeroBytes(sessionBytes);
            sessionEncryptionKey = Combine(sessionBytes, systemPassword);

            byte[] encrypted = Crypto.Encrypt(keyData, sessionEncryptionKey);
            // The copy is stored under the UId followed by _TEMP, beside the main record kept
            // under the UId.
            Storage.SaveDataInStorage(GetTempStorageName(securitySettings), encrypted);

            // This conversion runs before the finally block zeroes sessionBytes; run after the
            // clear, it would return a key of zeros.
            sessionKey = Crypto.ByteArrayToSecureString(sessionBytes);
        }
        finally
        {
            Clear(passwordBytes);
            Clear(systemPassword);
            Clear(encryptionKey);
            Clear(sessionBytes);
            Clear(sessionEncryptionKey);
            Clear(keyData);
        }

        return sessionKey;
    }

    public static void ChangePassword(SettingsKeyHolder securitySettings, SecureString oldSecurePassword, SecureString newSecurePassword)
    {
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");
        if (oldSecurePassword == null)
            throw new ArgumentNullException("oldSecurePassword");
        if (oldSecurePassword.Length <= 0)
            throw new ArgumentOutOfRangeException("oldSecurePassword");
        if (newSecurePassword == null)
            throw new ArgumentNullException("newSecurePassword");
        if (newSecurePassword.Length <= 0)
            throw new ArgumentOutOfRangeException("newSecurePassword");

        byte[] oldPasswordBytes = null;
        byte[] systemPassword = null;
        byte[] oldEncryptionKey = null;
        byte[] keyData = null;
        byte[] newPasswordBytes = null;
        byte[] newEncryptionKey = null;

        try
        {
            oldPasswordBytes = Crypto.SecureStringToByteArray(oldSecurePassword);
            systemPassword = Crypto.GetSystemPassword();
            oldEncryptionKey = Combine(oldPasswordBytes, systemPassword);

            // The record is decrypted with the old key before anything is written, so if that step
            // throws, nothing is saved.
            byte[] stored = Storage.LoadDataFromStorage(securitySettings.UId);
            keyData = Crypto.Decrypt(stored, oldEncryptionKey);

            newPasswordBytes = Crypto.SecureStringToByteArray(newSecurePassword);
            newEncryptionKey = Combine(newPasswordBytes, systemPassword);

            byte[] encrypted = Crypto.Encrypt(keyData, newEncryptionKey);
            // Only the main record is rewritten; the session copy is encrypted under the session
            // key, not the password, so an existing session can still sign.
            Storage.SaveDataInStorage(securitySettings.UId, encrypted);
        }
        finally
        {
            Clear(oldPasswordBytes);
            Clear(systemPassword);
            Clear(oldEncryptionKey);
            Clear(keyData);
            Clear(newPasswordBytes);
            Clear(newEncryptionKey);
        }
    }

    public static string SignString(string value, SettingsKeyHolder securitySettings)
    {
        if (string.IsNullOrEmpty(value))
            throw new ArgumentNullException("value");
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");

        byte[] sessionBytes = null;
        byte[] systemPassword = null;
        byte[] encryptionKey = null;
        byte[] keyData = null;
        byte[] exponent = null;
        byte[] modulus = null;
        string signature;

        try
        {
            sessionBytes = Crypto.SecureStringToByteArray(securitySettings.SessionKey);
            systemPassword = Crypto.GetSystemPassword();
            encryptionKey = Combine(sessionBytes, systemPassword);

            byte[] stored = Storage.LoadDataFromStorage(GetTempStorageName(securitySettings));
            keyData = Crypto.Decrypt(stored, encryptionKey);

            // Reads back the layout SaveKey wrote: the exponent length at 0, the exponent at 4,
            // the modulus length at 4 plus the exponent length, and the modulus after that.
            int exponentLength = BitConverter.ToInt32(keyData, 0);
            exponent = new byte[exponentLength];
            Buffer.BlockCopy(keyData, INT_BYTES, exponent, 0, exponentLength);

            int modulusLength = BitConverter.ToInt32(keyData, INT_BYTES + exponentLength);
            modulus = new byte[modulusLength];
            Buffer.BlockCopy(keyData, INT_BYTES + exponentLength + INT_BYTES, modulus, 0, modulusLength);

            // KeeperKey takes the modulus first and the exponent second, the reverse of the stored
            // order.
            KeeperKey keeperKey = new KeeperKey(modulus, exponent);
            Signer signer = new Signer(keeperKey);
            signature = signer.Sign(value);
        }
        finally
        {
            Clear(sessionBytes);
            Clear(systemPassword);
            Clear(encryptionKey);
            Clear(keyData);
            Clear(exponent);
            Clear(modulus);
        }

        return signature;
    }

    public static void ClearKey(SettingsKeyHolder securitySettings)
    {
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");

        Storage.DeleteFromStorage(securitySettings.UId);
        Storage.DeleteFromStorage(GetTempStorageName(securitySettings));
    }

    internal static void ClearSessionKey(SettingsKeyHolder securitySettings)
    {
        if (securitySettings == null)
            throw new ArgumentNullException("securitySettings");

        // Ends the session without touching the password-protected record, which LoadKey can
        // decrypt again.
        Storage.DeleteFromStorage(GetTempStorageName(securitySettings));
    }

    private static string GetTempStorageName(SettingsKeyHolder securitySettings)
    {
        return string.Format(null, "{0}{1}", securitySettings.UId, TEMP_STORAGE_NAME);
    }

    /// <summary>
    /// Concatenates first then second, so 3 bytes and 5 bytes give 8 bytes with second starting at
    /// index 3; a null array throws NullReferenceException.
    /// </summary>
    internal static byte[] Combine(byte[] first, byte[] second)
    {
        byte[] result = new byte[first.Length + second.Length];
        Array.Copy(first, 0, result, 0, first.Length);
        Array.Copy(second, 0, result, first.Length, second.Length);

        return result;
    }

    /// <summary>
    /// Zero-fills the array in place and ignores null, so finally blocks can pass buffers that were
    /// never assigned.
    /// </summary>
    private static void Clear(byte[] data)
    {
        if (data != null)
            Array.Clear(data, 0, data.Length);
    }
}
