using System;

namespace WebMoney.SignerFX
{
    /// <summary>
    /// A classic key: the modulus and the private exponent D, both little-endian. The arrays are
    /// kept, not copied, so a caller that clears its own arrays clears the key too.
    /// </summary>
    public sealed class KeeperKey : IDisposable
    {
        public byte[] Modulus { get; }

        public byte[] D { get; }

        public KeeperKey( byte[] modulus , byte[] d )
        {
            Modulus = modulus ?? throw new ArgumentNullException( "modulus" );
            D = d ?? throw new ArgumentNullException( "d" );
        }

        public void Dispose()
        {
            Array.Clear( Modulus , 0 , Modulus.Length );
            Array.Clear( D , 0 , D.Length );
        }
    }
}
