/*
 * Encrypts byte arrays and XML elements with an AES key derived from a password, and checks them
 * with HMAC-SHA256. The byte-array Encrypt and Decrypt do the work. The XML overloads wrap an
 * element's outer XML into a Base64 EncryptedData element and restore it. They take the key from a
 * SecureString as UTF-16 bytes, or use the built-in system key for the license document. Key byte
 * arrays made here are cleared after use.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Exchanger.Security
{
    /// <summary>
    /// Symmetric encryption of byte arrays and of the settings and license documents. A block is
    /// an IV, the AES cipher text and an HMAC over both; a wrong key fails the HMAC check and
    /// throws CryptographicException.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal static class Crypto
    {
        private const string ENCRYPTED_DATA = "EncryptedData";
        /// <summary>
        /// IV_LEN is one AES block, and MAC_LEN is the HMAC-SHA256 output size.
        /// </summary>
        private const int IV_LEN = 16, MAC_LEN = 32;

        /// <summary>
        /// The license document's key; callers get it only as a copy through GetSystemPassword.
        /// </summary>
        private static readonly byte[] SYSTEM_PASSWORD = {
            0x3e, 0x91, 0x5a, 0x07, 0xc4, 0x28, 0xd3, 0x6f, 0x11, 0xb8, 0x4d, 0x92, 0xe5, 0x70, 0x2a, 0x9c
        };

        public static byte[] Encrypt(byte[] data, byte[] key)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (key == null) throw new ArgumentNullException("key");

            // The SHA-512 of the key gives 64 bytes. The first 32 bytes are the AES-256 key and
            // the last 32 are the HMAC key, so one password yields two different keys.
            byte[] keys = deriveKeys(key);
            using (Aes aes = Aes.Create())
            using (HMACSHA256 hmac = new HMACSHA256(subArray(keys, 32, 32)))
            {
                aes.Key = subArray(keys, 0, 32);
                // A new random IV on every call means that encrypting the same data twice gives
                // different output.
                aes.GenerateIV();
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    // Aes.Create defaults to CBC with PKCS7 padding, so the cipher is the data
                    // length rounded up to the next whole block. 20 bytes become 32, and exactly
                    // 16 bytes also become 32.
                    cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                }
                byte[] result = new byte[IV_LEN + cipher.Length + MAC_LEN];
                Buffer.BlockCopy(aes.IV, 0, result, 0, IV_LEN);
                Buffer.BlockCopy(cipher, 0, result, IV_LEN, cipher.Length);
                // The MAC covers the IV and the cipher text, so a changed IV is detected as well.
                // For example, 20 bytes of data give 16 + 32 + 32 = 80 bytes.
                Buffer.BlockCopy(hmac.ComputeHash(result, 0, IV_LEN + cipher.Length), 0, result, IV_LEN + cipher.Length, MAC_LEN);
                Array.Clear(keys, 0, keys.Length);
                return result;
            }
        }

        public static byte[] Decrypt(byte[] data, byte[] key)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (key == null) throw new ArgumentNullException("key");
            // Anything shorter than 48 bytes has no room for both an IV and a MAC.
            if (data.Length < IV_LEN + MAC_LEN) throw new CryptographicException("data");

            byte[] keys = deriveKeys(key);
            using (Aes aes = Aes.Create())
            using (HMACSHA256 hmac = new HMACSHA256(subArray(keys, 32, 32)))
            {
                int cipherLength = data.Length - IV_LEN - MAC_LEN;
                // The MAC is checked before any decryption, so a wrong key or altered data fails
                // here rather than in the padding.
                byte[] mac = hmac.ComputeHash(data, 0, IV_LEN + cipherLength);
                int diff = 0;
                // Every byte is compared and the differences are ORed together, so the loop runs
                // the same way wherever the first mismatch falls.
                for (int i = 0; i < MAC_LEN; i++)
                {
                    diff |= mac[i] ^ data[IV_LEN + cipherLength + i];
                }
                if (diff != 0)
                {
                    throw new CryptographicException("Wrong key.");
                }
                aes.Key = subArray(keys, 0, 32);
                aes.IV = subArray(data, 0, IV_LEN);
                Array.Clear(keys, 0, keys.Length);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // Only the bytes between the IV and the MAC are decrypted.
                    return decryptor.TransformFinalBlock(data, IV_LEN, cipherLength);
                }
            }
        }

        /// <summary>
        /// Replaces the element with an EncryptedData element holding it, encrypted under key.
        /// </summary>
        public static void Encrypt(XmlElement element, SecureString key)
        {
            if (element == null) throw new ArgumentNullException("element");
            byte[] bKey = SecureStringToByteArray(key);
            try
            {
                // The element's whole outer XML, including its own tag, is encrypted as UTF-8, so
                // decrypt can put back the element itself.
                byte[] cipher = Encrypt(Encoding.UTF8.GetBytes(element.OuterXml), bKey);
                XmlElement encrypted = element.OwnerDocument.CreateElement(ENCRYPTED_DATA);
                encrypted.InnerText = Convert.ToBase64String(cipher);
                // The element must have a parent; the EncryptedData element takes its place and
                // holds the Base64 block as its text.
                element.ParentNode.ReplaceChild(encrypted, element);
            }
            finally
            {
                // The key bytes are wiped even if encryption throws.
                Array.Clear(bKey, 0, bKey.Length);
            }
        }

        /// <summary>
        /// Puts the element Encrypt replaced back in its place.
        /// </summary>
        public static void Decrypt(XmlDocument document, SecureString key)
        {
            byte[] bKey = SecureStringToByteArray(key);
            try
            {
                decrypt(document, bKey);
            }
            finally
            {
                Array.Clear(bKey, 0, bKey.Length);
            }
        }

        /// <summary>
        /// The license file, encrypted under the system password.
        /// </summary>
        public static void Decrypt(XmlDocument document)
        {
            byte[] key = GetSystemPassword();
            try
            {
                decrypt(document, key);
            }
            finally
            {
                Array.Clear(key, 0, key.Length);
            }
        }

        private static void decrypt(XmlDocument document, byte[] key)
        {
            if (document == null) throw new ArgumentNullException("document");
            // Only the first EncryptedData element in the document is restored; a document without
            // one throws CryptographicException.
            XmlNode encrypted = document.SelectSingleNode("//" + ENCRYPTED_DATA);
            if (encrypted == null) throw new CryptographicException(ENCRYPTED_DATA);

            byte[] plain = Decrypt(Convert.FromBase64String(encrypted.InnerText), key);
            // With XmlResolver set to null, the decrypted text cannot load external resources
            // while it is parsed.
            XmlDocument fragment = new XmlDocument { XmlResolver = null };
            fragment.LoadXml(Encoding.UTF8.GetString(plain));
            // The node is imported first because a node from the scratch document cannot be
            // inserted into another document directly.
            encrypted.ParentNode.ReplaceChild(document.ImportNode(fragment.DocumentElement, true), encrypted);
        }

        /// <summary>
        /// Two bytes a character, low byte first.
        /// </summary>
        public static byte[] SecureStringToByteArray(SecureString value)
        {
            if (value == null) throw new ArgumentNullException("value");
            // Two bytes per character match the UTF-16 buffer: "ab" gives 61 00 62 00.
            byte[] result = new byte[value.Length * 2];
            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                Marshal.Copy(ptr, result, 0, result.Length);
            }
            finally
            {
                // The unmanaged copy is zeroed and freed even if the copy throws.
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
            return result;
        }

        public static SecureString ByteArrayToSecureString(byte[] value)
        {
            if (value == null) throw new ArgumentNullException("value");
            SecureString result = new SecureString();
            // Rebuilds each character from a byte pair, low byte first, which reverses
            // SecureStringToByteArray. An odd last byte is ignored.
            for (int i = 0; i + 1 < value.Length; i += 2)
            {
                result.AppendChar((char)(value[i] | (value[i + 1] << 8)));
            }
            result.MakeReadOnly();
            return result;
        }

        public static byte[] GetSystemPassword()
        {
            // A clone is returned, so a caller clearing its copy does not wipe the stored key.
            return (byte[])SYSTEM_PASSWORD.Clone();
        }

        public static byte[] DecryptProductId(byte[] encrypted, byte[] keeperId)
        {
            // Uses the same block format as Decrypt, with keeperId as the key.
            return Decrypt(encrypted, keeperId);
        }

        private static byte[] deriveKeys(byte[] key)
        {
            using (SHA512 sha = SHA512.Create())
            {
                // Any key length is accepted, and the output is always 64 bytes.
                return sha.ComputeHash(key);
            }
        }

        private static byte[] subArray(byte[] data, int offset, int length)
        {
            byte[] result = new byte[length];
            // Throws when offset plus length runs past the data. The callers pass offsets inside
            // the 64 derived bytes or inside a block whose length has been checked.
            Buffer.BlockCopy(data, offset, result, 0, length);
            return result;
        }
    }
}
