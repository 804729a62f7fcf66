using System;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Exchanger.Accessors;
using Exchanger.Global;
using Exchanger.Security;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using WebMoney.SignerFX;
using WebMoney.WMSignerFX.KeysExtractor;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// The classic key: key file, signature, and requests signed with the installed key (jobs
    /// 13, 14, 15).
    /// </summary>
    public class SignerTests
    {
        private static BigInteger _n, _d, _e;

        static SignerTests()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new RsaKeyGenerationParameters(Org.BouncyCastle.Math.BigInteger.ValueOf(65537), new SecureRandom(), 528, 80));
            RsaPrivateCrtKeyParameters key = (RsaPrivateCrtKeyParameters)generator.GenerateKeyPair().Private;
            _n = FromBc(key.Modulus);
            _d = FromBc(key.Exponent);
            _e = FromBc(key.PublicExponent);
        }

        private static BigInteger FromBc(Org.BouncyCastle.Math.BigInteger value)
        {
            return new BigInteger(Enumerable.Reverse(value.ToByteArrayUnsigned()).Concat(new byte[] { 0 }).ToArray());
        }

        private static byte[] Bytes66(BigInteger value)
        {
            byte[] result = new byte[66];
            byte[] bytes = value.ToByteArray();
            Array.Copy(bytes, result, Math.Min(66, bytes.Length));
            return result;
        }

        private static KeeperKey NewKey()
        {
            return new KeeperKey(Bytes66(_n), Bytes66(_d));
        }

        /// <summary>
        /// signature ^ E mod N holds the text's MD4 at bytes 2..17.
        /// </summary>
        private static void AssertSigned(string text, string signature)
        {
            Assert.Equal(132, signature.Length);
            byte[] block = Bytes66(BigInteger.ModPow(BigInteger.Parse("0" + signature, System.Globalization.NumberStyles.HexNumber), _e, _n));
            MD4Digest md4 = new MD4Digest();
            byte[] data = Encoding.GetEncoding(1251).GetBytes(text);
            md4.BlockUpdate(data, 0, data.Length);
            byte[] hash = new byte[16];
            md4.DoFinal(hash, 0);
            Assert.Equal(hash, block.Skip(2).Take(16).ToArray());
        }

        [Fact]
        public void KeyFileIsReadBackOnlyWithItsWmIdAndPassword()
        {
            foreach (bool half in new[] { false, true })
            {
                byte[] file = Encryptor.Encrypt(NewKey(), 123456789012UL, TestProfile.Password("ключ-1234"), half);
                Assert.Equal(164, file.Length);
                using (KeeperKey key = Extractor.Extract(file, 123456789012UL, TestProfile.Password("ключ-1234")))
                {
                    Assert.Equal(Bytes66(_n), key.Modulus);
                    Assert.Equal(Bytes66(_d), key.D);
                }
                Assert.Throws<CryptographicException>(() => Extractor.Extract(file, 123456789012UL, TestProfile.Password("other")));
                Assert.Throws<CryptographicException>(() => Extractor.Extract(file, 123456789013UL, TestProfile.Password("ключ-1234")));
            }
        }

        [Fact]
        public void SignatureChecksWithThePublicExponent()
        {
            string text = "Заявка 123";
            AssertSigned(text, new Signer(NewKey()).Sign(text));
        }

        [Fact]
        public void RequestsAreSignedWithTheInstalledKeyOrTheToken()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pass", out holder);
            KeySafe.SaveKey(NewKey(), holder, TestProfile.Password("pass"));
            holder.CreateSession(TestProfile.Password("pass"));
            settings.IsClassicKeyExist = true;
            settings.Save();

            AssertSigned(TestProfile.WMID + "12-1", new Initializer(holder, settings).GetSign(settings.OwnerWmId, 12, -1));

            settings.UseToken = true;
            Assert.Equal(new TokenSigner(TestProfile.WMID).Sign("x"), new Initializer(holder, settings).GetSign("x"));

            KeySafe.ClearKey(holder);
            settings.UseToken = false;
            Assert.ThrowsAny<Exception>(() => new Initializer(holder, settings).GetSign("x"));
        }
    }
}
