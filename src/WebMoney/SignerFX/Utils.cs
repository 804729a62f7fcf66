using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Org.BouncyCastle.Crypto.Digests;

namespace WebMoney.SignerFX
{
    internal static class Utils
    {
        internal static readonly Encoding Windows1251 = Encoding.GetEncoding( 1251 );

        /// <summary>
        /// The password's windows-1251 bytes, as the key file takes them. The caller clears them.
        /// </summary>
        public static byte[] SecureStringToByteArray( SecureString value )
        {
            if ( value == null )
                throw new ArgumentNullException( "value" );

            char[] chars = new char[value.Length];
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode( value );
            try
            {
                Marshal.Copy( pointer , chars , 0 , chars.Length );
                return Windows1251.GetBytes( chars );
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode( pointer );
                Array.Clear( chars , 0 , chars.Length );
            }
        }

        /// <summary>
        /// The WMID's 12 ASCII digits, zero-padded: 1234 gives "000000001234".
        /// </summary>
        public static byte[] IdToBytes( ulong id )
        {
            return Encoding.ASCII.GetBytes( id.ToString( "D12" , CultureInfo.InvariantCulture ) );
        }

        /// <summary>
        /// MD4 (RFC 1320) of the first part followed by the first length bytes of the second.
        /// </summary>
        internal static byte[] Md4( byte[] first , byte[] second = null , int length = 0 )
        {
            MD4Digest digest = new MD4Digest();
            digest.BlockUpdate( first , 0 , first.Length );
            if ( second != null )
                digest.BlockUpdate( second , 0 , length );

            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal( hash , 0 );
            return hash;
        }
    }
}
