/*
 * Turns an encrypted key file back into a KeeperKey. The WMID and the password become bytes, and
 * each attempt decrypts its own copy of the file and checks the stored check sum against one
 * computed again. On a match, the attempt reads D and the modulus out of the body. Whatever the
 * outcome, the password bytes and the decrypted copy are cleared.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using WebMoney.SignerFX;

namespace WebMoney.WMSignerFX.KeysExtractor
{
    internal static class Extractor
    {
        /// <summary>
        /// Decrypts the key file with the whole password, then with its first half. When neither
        /// gives the stored check sum, the WMID or the password is wrong and this throws.
        /// </summary>
        public static KeeperKey Extract( byte[] keyFile , ulong wmid , SecureString password )
        {
            if ( keyFile == null )
                throw new ArgumentNullException( "keyFile" );
            // A file shorter than the 24-byte header has no check sum to read.
            if ( keyFile.Length < EncryptedKey.HEADER_SIZE )
                throw new ArgumentException( "Wrong key file." , "keyFile" );

            byte[] id = Utils.IdToBytes( wmid );
            byte[] passwordBytes = Utils.SecureStringToByteArray( password );
            byte[] file = null;

            try
            {
                foreach ( bool half in new[] { false , true } )
                {
                    // Crypt works in place, so each attempt uses a new copy and leaves the
                    // caller's array unchanged.
                    file = (byte[])keyFile.Clone();
                    EncryptedKey.Crypt( file , id , passwordBytes , half );

                    byte[] sum = EncryptedKey.CheckSum( file );
                    bool match = true;
                    // Every byte of the sum is compared, even after the first difference.
                    for ( int i = 0 ; i < sum.Length ; i++ )
                        match &= sum[i] == file[EncryptedKey.CHECK_SUM_OFFSET + i];

                    if ( match )
                    {
                        // Body: 4 bytes reserved, then D and the modulus, each after a 2-byte length.
                        int offset = EncryptedKey.HEADER_SIZE + 4;
                        // With 66-byte numbers, D's length sits at bytes 28 and 29 and D fills
                        // bytes 30 to 95. The modulus length follows at byte 96, and the modulus
                        // fills bytes 98 to 163.
                        byte[] d = new byte[BitConverter.ToUInt16( file , offset )];
                        Buffer.BlockCopy( file , offset + 2 , d , 0 , d.Length );
                        offset += 2 + d.Length;
                        byte[] modulus = new byte[BitConverter.ToUInt16( file , offset )];
                        Buffer.BlockCopy( file , offset + 2 , modulus , 0 , modulus.Length );

                        return new KeeperKey( modulus , d );
                    }

                    // A failed attempt's decrypted bytes are cleared before the next copy replaces
                    // them.
                    Array.Clear( file , 0 , file.Length );
                }
            }
            finally
            {
                Array.Clear( passwordBytes , 0 , passwordBytes.Length );
                // After a match, file still holds the decrypted key; it is cleared once D and the
                // modulus have been copied out.
                if ( file != null )
                    Array.Clear( file , 0 , file.Length );
            }

            throw new CryptographicException( "Check sum mismatch: wrong WMID or password." );
        }
    }
}
