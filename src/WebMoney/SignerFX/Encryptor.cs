/*
 * Encrypts a keeper key with an identifier and a password by building an EncryptedKey from the
 * key's modulus and D and calling its Encrypt. The overloads chain from a SecureString password to
 * bytes and from a ulong id to bytes, and each path ends in the byte-array form.
 */
using System;
using System.Security.Cryptography;
using System.Security;

namespace WebMoney.SignerFX
{
    public static class Encryptor
    {
        /// <summary>
        /// The plain byte copy of the password is cleared in finally, so it is zeroed whether
        /// encryption returns or throws.
        /// </summary>
        public static byte[] Encrypt( KeeperKey keeperKey , ulong id , SecureString securePassword , bool half )
        {
            byte[] password = null;

            try
            {
                password = Utils.SecureStringToByteArray( securePassword );
                return Encrypt( keeperKey , id , password , half );
            }
            finally
            {
                if ( password != null )
                    Array.Clear( password , 0 , password.Length );
            }
        }

        public static byte[] Encrypt( KeeperKey keeperKey , ulong id , byte[] password , bool half )
        {
            byte[] bId = Utils.IdToBytes( id );

            return Encrypt( keeperKey , bId , password , half );
        }

        public static byte[] Encrypt( KeeperKey keeperKey , byte[] id , byte[] password , bool half )
        {
            EncryptedKey ek = new EncryptedKey( keeperKey.Modulus , keeperKey.D );

            return ek.Encrypt( id , password , half );
        }
    }
}
