using System;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace Exchanger.Security
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Storage
    {
        const Int32 SALT_LEN = 6;
        /// <summary>
        /// Saves the key and IV in isolated storage.
        /// </summary>
        /// <param name="name">The storage entry name.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The IV.</param>
        /// <exception cref="ArgumentNullException">Thrown, if key, iv or name are null or empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown, if key or iv contain zero entries.</exception>
        public static void SaveKeyAndIVInStorage(string name, Byte[] key, Byte[] iv)
        {
            if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
            if (key == null) { throw new ArgumentNullException("key"); }
            if (iv == null) { throw new ArgumentNullException("iv"); }

            if (key.Length <= 0) { throw new ArgumentOutOfRangeException("key"); }
            if (iv.Length <= 0) { throw new ArgumentOutOfRangeException("iv"); }

            // A fresh salt is drawn on every save and written into the entry, because Unprotect
            // needs the same salt as entropy.
            Byte[] salt = createRandomSalt(SALT_LEN);

            // Key and IV share one salt, so the loader passes that one salt to both Unprotect
            // calls.
            Byte[] protectedKey = ProtectedData.Protect(key, salt, DataProtectionScope.CurrentUser);
            Byte[] protectedIV = ProtectedData.Protect(iv, salt, DataProtectionScope.CurrentUser);

            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain();
            // OpenOrCreate does not truncate, so a shorter new record leaves stale bytes of the
            // old one past its end; the loader reads only the lengths in the header, so these are
            // never reached.
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new IsolatedStorageFileStream(name, System.IO.FileMode.OpenOrCreate, storage)))
            {
                // Layout: three Int32 lengths (salt, key, IV), then the three blobs in that order;
                // the loader relies on exactly this order.
                writer.Write(salt.Length);
                writer.Write(protectedKey.Length);
                writer.Write(protectedIV.Length);
                writer.Write(salt);
                writer.Write(protectedKey);
                writer.Write(protectedIV);
            }
        }

        /// <summary>
        /// Loads the key and IV from isolated storage.
        /// </summary>
        /// <param name="name">The storage entry name.</param>
        /// <returns>An array of the key and IV, in this order.</returns>
        /// <exception cref="ArgumentNullException">Thrown, if name is null or empty.</exception>
        public static Byte[][] LoadKeyAndIvFromStorage(string name)
        {
            if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

            Byte[] key, iv;

            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain();
            // FileMode.Open throws if no entry with this name has ever been saved.
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(new IsolatedStorageFileStream(name, System.IO.FileMode.Open, storage)))
            {
                Int32 saltLength = reader.ReadInt32();
                Int32 keyLength = reader.ReadInt32();
                Int32 ivLength = reader.ReadInt32();

                Byte[] salt = new Byte[saltLength];
                Byte[] protectKey = new Byte[keyLength];
                Byte[] protectedIV = new Byte[ivLength];

                // Read may return fewer bytes than asked; a short file leaves trailing zeros, and
                // Unprotect then throws CryptographicException.
                reader.Read(salt, 0, salt.Length);
                reader.Read(protectKey, 0, protectKey.Length);
                reader.Read(protectedIV, 0, protectedIV.Length);

                // Unprotect throws when run by another Windows user or when the salt does not
                // match.
                key = ProtectedData.Unprotect(protectKey, salt, DataProtectionScope.CurrentUser);
                iv = ProtectedData.Unprotect(protectedIV, salt, DataProtectionScope.CurrentUser);
            }

            return new Byte[][] { key, iv };
        }

        /// <summary>
        /// Saves a Byte-array in isolated storage.
        /// </summary>
        /// <param name="name">The storage entry name.</param>
        /// <param name="data">The Byte-Array to save.</param>
        /// <exception cref="ArgumentNullException">Thrown, if name is null or empty or for "data" == null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Thrown for "data" == empty.</exception>
        public static void SaveDataInStorage(string name, Byte[] data)
        {

            if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }
            if (data == null) { throw new ArgumentNullException("data"); }

            if (data.Length <= 0) { throw new ArgumentOutOfRangeException("data"); }

            Byte[] salt = createRandomSalt(SALT_LEN);

            Byte[] protectedData = ProtectedData.Protect(data, salt, DataProtectionScope.CurrentUser);

            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain();
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new IsolatedStorageFileStream(name, System.IO.FileMode.OpenOrCreate, storage)))
            {
                // Layout: salt length, data length, salt, protected data; LoadDataFromStorage
                // reads it back in this order.
                writer.Write(salt.Length);
                writer.Write(protectedData.Length);
                writer.Write(salt);
                writer.Write(protectedData);
            }
        }

        /// <summary>
        /// Loads a Byte array from storage.
        /// </summary>
        /// <param name="name">The storage entry name.</param>
        /// <returns>The data as a Byte array.</returns>
        /// <exception cref="ArgumentNullException">Thrown if name is null or empty.</exception>
        public static Byte[] LoadDataFromStorage(string name)
        {
            if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

            Byte[] data;

            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain();
            // Throws if the entry does not exist; reads entries written by SaveDataInStorage, not
            // by SaveKeyAndIVInStorage.
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(new IsolatedStorageFileStream(name, System.IO.FileMode.Open, storage)))
            {
                int saltLength = reader.ReadInt32();
                int dataLength = reader.ReadInt32();

                Byte[] salt = new Byte[saltLength];
                Byte[] protectedData = new Byte[dataLength];

                reader.Read(salt, 0, salt.Length);
                reader.Read(protectedData, 0, protectedData.Length);

                data = ProtectedData.Unprotect(protectedData, salt, DataProtectionScope.CurrentUser);
            }

            return data;
        }

        /// <summary>
        /// Removes an entry from isolated storage.
        /// </summary>
        /// <param name="name">The entry name.</param>
        /// <exception cref="ArgumentNullException">Thrown, if name is null or empty.</exception>
        public static void DeleteFromStorage(string name)
        {
            if (String.IsNullOrEmpty(name)) { throw new ArgumentNullException("name"); }

            IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForDomain();
            // A name that was never saved, or is already removed, is left as it is.
            if (storage.FileExists(name))
            {
                storage.DeleteFile(name);
            }
        }

        /// <summary>
        /// Returns length cryptographically random bytes, used as DPAPI entropy.
        /// </summary>
        static private Byte[] createRandomSalt(int length)
        {
            // Create a byte array to hold the random value.
            Byte[] salt = new Byte[length];

            // Create a new instance of the RNGCryptoServiceProvider
            // to generate the cryptographically secure random salt.
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

            // Fill the salt with cryptographically strong bytes.
            rng.GetBytes(salt);

            // Return the salt.
            return salt;
        }
    }
}
