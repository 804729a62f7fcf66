using System;
using System.Security.Cryptography;
using System.Text;
using WebMoney.Cryptography;

namespace WebMoney.SignerFX
{
    /// <summary>
    /// The WebMoney classic signature: a block of a 2-byte length (56), the text's MD4 and 40
    /// random bytes, raised to D mod N, written as 16-bit words, most significant first.
    /// </summary>
    internal sealed class Signer
    {
        private const int HASH_SIZE = 16;
        private const int RANDOM_SIZE = 40;

        private readonly KeeperKey _key;

        public Signer( KeeperKey key )
        {
            _key = key ?? throw new ArgumentNullException( "key" );
        }

        /// <summary>
        /// A 66-byte modulus gives 33 words, 132 lowercase hex digits.
        /// </summary>
        public string Sign( string text )
        {
            if ( text == null )
                throw new ArgumentNullException( "text" );

            byte[] block = new byte[2 + HASH_SIZE + RANDOM_SIZE];
            block[0] = HASH_SIZE + RANDOM_SIZE;
            Buffer.BlockCopy( Utils.Md4( Utils.Windows1251.GetBytes( text ) ) , 0 , block , 2 , HASH_SIZE );

            byte[] random = new byte[RANDOM_SIZE];
            using ( RandomNumberGenerator generator = RandomNumberGenerator.Create() )
                generator.GetBytes( random );
            Buffer.BlockCopy( random , 0 , block , 2 + HASH_SIZE , RANDOM_SIZE );

            uint[] x = new uint[( block.Length + 3 ) / 4];
            Buffer.BlockCopy( block , 0 , x , 0 , block.Length );

            ushort[] signature = Montgomery.MontgomeryExponentiationUInt16( x , _key.D , _key.Modulus );

            int words = ( _key.Modulus.Length + 1 ) / 2;
            StringBuilder result = new StringBuilder( words * 4 );
            for ( int i = words - 1 ; i >= 0 ; i-- )
                result.Append( ( i < signature.Length ? signature[i] : 0 ).ToString( "x4" ) );

            Array.Clear( block , 0 , block.Length );
            Array.Clear( random , 0 , random.Length );
            Array.Clear( x , 0 , x.Length );
            return result.ToString();
        }
    }
}
