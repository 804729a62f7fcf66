/*
 * Checks the classic key path: a generated RSA key is written to a key file with Encryptor, read
 * back with Extractor, installed through SettingsForm, and used by Initializer to sign request
 * texts. The static constructor makes one key for the whole class. The helpers convert the key
 * between BouncyCastle numbers, System.Numerics values and the 66-byte little-endian arrays
 * KeeperKey takes. AssertSigned checks a signature by raising it to the public exponent, so it
 * needs only _n and _e.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.Global;
using Exchanger.Properties;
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
    /// The classic key: key file, signature, and requests signed with the installed key.
    /// </summary>
    public class SignerTests
    {
        /// <summary>
        /// Modulus, private exponent and public exponent of the shared key, held as non-negative
        /// System.Numerics values.
        /// </summary>
        private static BigInteger _n, _d, _e;

        static SignerTests()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            // Public exponent 65537 and a 528-bit modulus, which is 66 bytes, the size Bytes66
            // pads to; 80 is the prime certainty.
            generator.Init(new RsaKeyGenerationParameters(Org.BouncyCastle.Math.BigInteger.ValueOf(65537), new SecureRandom(), 528, 80));
            RsaPrivateCrtKeyParameters key = (RsaPrivateCrtKeyParameters)generator.GenerateKeyPair().Private;
            _n = FromBc(key.Modulus);
            _d = FromBc(key.Exponent);
            _e = FromBc(key.PublicExponent);
        }

        private static BigInteger FromBc(Org.BouncyCastle.Math.BigInteger value)
        {
            // BouncyCastle gives unsigned big-endian bytes, while System.Numerics reads
            // little-endian two's complement. The bytes are therefore reversed, and a zero byte is
            // appended so the value stays positive even when its top bit is set.
            return new BigInteger(Enumerable.Reverse(value.ToByteArrayUnsigned()).Concat(new byte[] { 0 }).ToArray());
        }

        private static byte[] Bytes66(BigInteger value)
        {
            byte[] result = new byte[66];
            byte[] bytes = value.ToByteArray();
            // Shorter values are padded with high zero bytes. Longer ones keep only their low 66
            // bytes: a 528-bit value with its top bit set gives 67 bytes from ToByteArray, and the
            // extra sign byte is dropped.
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
            // The leading "0" makes HexNumber parse the 132 hex digits as positive, since a first
            // digit of 8 or more would otherwise be read as a sign bit.
            byte[] block = Bytes66(BigInteger.ModPow(BigInteger.Parse("0" + signature, System.Globalization.NumberStyles.HexNumber), _e, _n));
            MD4Digest md4 = new MD4Digest();
            // The text is hashed in code page 1251, so Cyrillic characters hash the same way the
            // signer encodes them.
            byte[] data = Encoding.GetEncoding(1251).GetBytes(text);
            md4.BlockUpdate(data, 0, data.Length);
            byte[] hash = new byte[16];
            md4.DoFinal(hash, 0);
            Assert.Equal(hash, block.Skip(2).Take(16).ToArray());
        }

        [Fact]
        public void KeyFileIsReadBackOnlyWithItsWmIdAndPassword()
        {
            // Both values of Encrypt's last argument must give a 164-byte file that reads back to
            // the same modulus and exponent.
            foreach (bool half in new[] { false, true })
            {
                byte[] file = Encryptor.Encrypt(NewKey(), 123456789012UL, TestProfile.Password("ключ-1234"), half);
                Assert.Equal(164, file.Length);
                using (KeeperKey key = Extractor.Extract(file, 123456789012UL, TestProfile.Password("ключ-1234")))
                {
                    Assert.Equal(Bytes66(_n), key.Modulus);
                    Assert.Equal(Bytes66(_d), key.D);
                }
                // A wrong password, or a WMID off by one, both throw, so the file opens only for
                // the WMID it was written for.
                Assert.Throws<CryptographicException>(() => Extractor.Extract(file, 123456789012UL, TestProfile.Password("other")));
                Assert.Throws<CryptographicException>(() => Extractor.Extract(file, 123456789013UL, TestProfile.Password("ключ-1234")));
            }
        }

        [Fact]
        public void ClassicTabInstallsTheKeyFileAndRequestsAreSignedWithIt()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pass", out holder);
            string path = Path.Combine(Path.GetTempPath(), "classic.kwm");
            File.WriteAllBytes(path, Encryptor.Encrypt(NewKey(), ulong.Parse(TestProfile.WMID), TestProfile.Password("key pass"), false));
            // Passwords are taken in the order the dialogs ask. The first click uses only "bad"
            // and shows WrongPasswordOrWMID. The second click uses "key pass" for the file and
            // then "pass" for the profile.
            Queue<string> passwords = new Queue<string>(new[] { "bad", "key pass", "pass" });
            using (SettingsForm form = new SettingsForm(holder, settings, 1))
            {
                Action<Form> answer = dialog =>
                {
                    if (dialog is IdPasswordForm || dialog is InputPasswordForm)
                    {
                        FormDriver.EnterPassword(dialog, passwords.Dequeue());
                        return;
                    }
                    // Any other dialog is taken as the file chooser and filled through the form's
                    // own OpenFileDialog.
                    OpenFileDialog fileDialog = FormDriver.Field<OpenFileDialog>(form, "mOpenFileDialog");
                    FormDriver.SetText(fileDialog, "fileNameComboBox", path);
                    FormDriver.Field<Button>(fileDialog, "openSaveButton").PerformClick();
                };
                Assert.Equal(new[] { Resources.WrongPasswordOrWMID }, FormDriver.Click(form, "saveClassicButton_Click", answer));
                Assert.Empty(FormDriver.Click(form, "saveClassicButton_Click", answer));
            }
            File.Delete(path);
            Assert.True(new ExchangeSettings(holder.SettingsKey).IsClassicKeyExist);
            // Worked: the signed text is the WMID followed by 12 and -1, "12345678901212-1",
            // checked against the generated key.
            AssertSigned(TestProfile.WMID + "12-1", new Initializer(holder, settings).GetSign(settings.OwnerWmId, 12, -1));
        }

        [Fact]
        public void ClassicTabTurnsTokenOnAndClearRemovesTheKey()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pass", out holder);
            using (SettingsForm form = new SettingsForm(holder, settings, 1))
            {
                // Turning the token on asks for the profile password. "bad" yields WrongPassword
                // and leaves UseToken false.
                Assert.Equal(new[] { Resources.WrongPassword }, FormDriver.Click(form, "eTokenButton_Click", dialog => FormDriver.EnterPassword(dialog, "bad")));
                Assert.False(settings.UseToken);
                Assert.Empty(FormDriver.Click(form, "eTokenButton_Click", dialog => FormDriver.EnterPassword(dialog, "pass")));
                Assert.True(new ExchangeSettings(holder.SettingsKey).UseToken);
                // With the token on, Initializer signs through TokenSigner for the owner WMID, so
                // both signatures are equal.
                Assert.Equal(new TokenSigner(TestProfile.WMID).Sign("x"), new Initializer(holder, settings).GetSign("x"));

                FormDriver.Invoke(form, "clearClassicButton_Click");
            }
            // Clearing resets the classic key flag in the saved settings.
            Assert.False(new ExchangeSettings(holder.SettingsKey).IsClassicKeyExist);
            holder.ClearSession();
            // After ClearSession, Storage holds neither the UId entry nor its "_TEMP" session
            // entry.
            Assert.Throws<FileNotFoundException>(() => Storage.LoadDataFromStorage(holder.UId));
            Assert.Throws<FileNotFoundException>(() => Storage.LoadDataFromStorage(holder.UId + "_TEMP"));
        }
    }
}
