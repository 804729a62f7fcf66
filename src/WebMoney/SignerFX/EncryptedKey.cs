using System;

namespace WebMoney.SignerFX
{
    /// <summary>
    /// The key file (.kwm): 2 bytes reserved, 2 bytes sign flag, 16 bytes check sum, 4 bytes body
    /// length, then the body: 4 bytes reserved, 2 bytes length of D, D, 2 bytes length of the
    /// modulus, the modulus. 66-byte numbers give a 140-byte body and a 164-byte file.
    /// </summary>
    internal sealed class EncryptedKey
    {
        internal const int HEADER_SIZE = 24;
        internal const int CHECK_SUM_OFFSET = 4;
        internal const int CHECK_SUM_SIZE = 16;
        // The body from its 7th byte on is encrypted.
        private const int ENCRYPTED_OFFSET = HEADER_SIZE + 6;

        private readonly byte[] _modulus;
        private readonly byte[] _d;

        public EncryptedKey( byte[] modulus , byte[] d )
        {
            _modulus = modulus ?? throw new ArgumentNullException( "modulus" );
            _d = d ?? throw new ArgumentNullException( "d" );
        }

        public byte[] Encrypt( byte[] id , byte[] password , bool half )
        {
            int bodyLength = 4 + 2 + _d.Length + 2 + _modulus.Length;
            byte[] file = new byte[HEADER_SIZE + bodyLength];

            Buffer.BlockCopy( BitConverter.GetBytes( bodyLength ) , 0 , file , 20 , 4 );
            int offset = HEADER_SIZE + 4;
            Buffer.BlockCopy( BitConverter.GetBytes( (ushort)_d.Length ) , 0 , file , offset , 2 );
            Buffer.BlockCopy( _d , 0 , file , offset + 2 , _d.Length );
            offset += 2 + _d.Length;
            Buffer.BlockCopy( BitConverter.GetBytes( (ushort)_modulus.Length ) , 0 , file , offset , 2 );
            Buffer.BlockCopy( _modulus , 0 , file , offset + 2 , _modulus.Length );

            Buffer.BlockCopy( CheckSum( file ) , 0 , file , CHECK_SUM_OFFSET , CHECK_SUM_SIZE );
            Crypt( file , id , password , half );
            return file;
        }

        /// <summary>
        /// MD4 of the decrypted file with the sign flag and the check sum read as zeros.
        /// </summary>
        internal static byte[] CheckSum( byte[] file )
        {
            byte[] copy = (byte[])file.Clone();
            Array.Clear( copy , 2 , 2 + CHECK_SUM_SIZE );
            byte[] sum = Utils.Md4( copy );
            Array.Clear( copy , 0 , copy.Length );
            return sum;
        }

        /// <summary>
        /// XORs the body from its 7th byte on with MD4(id, password), repeated; the same call
        /// encrypts and decrypts. half takes only the first half of the password's bytes.
        /// </summary>
        internal static void Crypt( byte[] file , byte[] id , byte[] password , bool half )
        {
            byte[] key = Utils.Md4( id , password , half ? password.Length >> 1 : password.Length );
            for ( int i = ENCRYPTED_OFFSET ; i < file.Length ; i++ )
                file[i] ^= key[( i - ENCRYPTED_OFFSET ) % key.Length];
            Array.Clear( key , 0 , key.Length );
        }
    }
}
