/*
 * Checks a license by verifying an RSA signature over a base64 payload held in an XML document,
 * read either from License.lic beside the executable or from a string passed in. The static
 * constructor fixes the file path once. The instance constructor loads the file, passes it through
 * Crypto.Decrypt, verifies the wmIdNode payload with checkSignature and keeps the decoded text as
 * WmId. Separately, IsCorrect decodes hex strings, decrypts a product id with
 * Crypto.DecryptProductId and accepts it when its SHA-1 digest matches the stored bytes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Exchanger.Security;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;

namespace Exchanger.Security
{
	[DebuggerNonUserCode]
	sealed class LicenseHelper
	{
		private const string LICENSE_FILE_NAME = "License.lic";

		/// <summary>
		/// The 20-byte SHA-1 digest that a decrypted product id must match in IsCorrect.
		/// </summary>
		private static readonly byte[] PRODUCT_ID_HASH = {
			0x0c, 0x91, 0xb8, 0x7a, 0x85, 0x75, 0x5f, 0x1a, 0xa9, 0x31,
			0x9c, 0x58, 0x82, 0x51, 0x53, 0x3e, 0xa2, 0xbd, 0x8a, 0x13
		};

		private static readonly FileInfo serialFileInfo;

		/// <summary>
		/// Runs once before first use, so FileExists and every instance read the same path built
		/// from the executable's directory.
		/// </summary>
		static LicenseHelper()
		{
			string appPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
			serialFileInfo = new FileInfo(
				string.Format("{0}\\{1}", appPath, LICENSE_FILE_NAME)
				);
		}

		public LicenseHelper()
		{
			// A missing file throws instead of producing an instance with an unset WmId.
			if (!serialFileInfo.Exists)
				throw new LicenseException(this.GetType());
			XmlDocument xmlExchange = new XmlDocument();
			xmlExchange.Load(serialFileInfo.FullName);
			// The wmIdNode and signature lookups read the document after this call.
			Crypto.Decrypt(xmlExchange);
			XmlElement mInnerElement = (XmlElement)xmlExchange.DocumentElement.SelectSingleNode("wmIdNode");
			if (checkSignature(xmlExchange, mInnerElement))
			{
				// The node text is base64 of UTF-8 bytes, and those same bytes are what the
				// signature covers.
				this._wmId = Encoding.UTF8.GetString(Convert.FromBase64String(mInnerElement.InnerText));
			}
			else
				throw new LicenseException(typeof(LicenseHelper));
		}

		/// <summary>
		/// Unlike the constructor, the string is parsed as XML directly with no Crypto.Decrypt
		/// step; null or empty returns false before any parsing.
		/// </summary>
		public static bool IsValid(string licenseKey)
		{
			if (string.IsNullOrEmpty(licenseKey))
				return false;

			XmlDocument xmlExchange = new XmlDocument();
			xmlExchange.LoadXml(licenseKey);
			XmlElement mInnerElement = (XmlElement)xmlExchange.DocumentElement.SelectSingleNode("wmIdNode");

			if (checkSignature(xmlExchange, mInnerElement))
			{
				return true;
			}
			else return false;
		}

		private static bool checkSignature(XmlDocument xmlDocument, XmlElement element)
		{
			// The decoded payload bytes, not the base64 text, are verified against the signature
			// element using the embedded public key and SHA-1; a missing node or bad base64 throws
			// instead of returning false.
			byte[] data = Convert.FromBase64String(element.InnerText);
			string modulus = "<RSAKeyValue><Modulus>r0VeSVbT/Nivx/lnHzMlmH8gVmydUqhkMbDS2wKLOR5xLwHwHTf1jdHFNPG4LnfDj24i/dY0XckyWjrAudvFa4saZVwTJ9xRYdS6G1gDwxoFw6NW584S/+AbxB7OiEZteFUN0cUGO/wPaYeIb431+bBaIhJF6GTkKpP+135vrpU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
			byte[] signature = Convert.FromBase64String(xmlDocument.DocumentElement.SelectSingleNode("signature").InnerText);
			RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
			rsaProvider.FromXmlString(modulus);
			return rsaProvider.VerifyData(data, SHA1.Create(), signature);
		}

		public static bool IsCorrect(string wmId, string sKeeperId, string sProductIdEncrypted)
		{
			if (string.IsNullOrEmpty(sKeeperId))
				return false;
			if (string.IsNullOrEmpty(sProductIdEncrypted))
				return false;

			// Both ids arrive as hex, optionally with dashes; an empty input or empty decoded
			// array returns false.
			byte[] bKeeperId = toByteArray(sKeeperId);
			byte[] bProductIdEncrypted = toByteArray(sProductIdEncrypted);
			if (null == bKeeperId || bKeeperId.Length <= 0)
				return false;
			if (null == bProductIdEncrypted || bProductIdEncrypted.Length <= 0)
				return false;


			byte[] bProductIdDecrypted = Crypto.DecryptProductId(bProductIdEncrypted, bKeeperId);
			return IsCorrect(bProductIdDecrypted);
		}

		public static bool IsCorrect(byte[] bProductId)
		{
			byte[] bProductIdHashed = (new SHA1Managed()).ComputeHash(bProductId);

			if (compare(PRODUCT_ID_HASH, bProductIdHashed))
				return true;
			else
				return false;
		}

		private static byte[] toByteArray(string hexString)
		{
			if (string.IsNullOrEmpty(hexString))
				return null;

			// Dashes are removed first, so "0A-1B" becomes "0A1B" and decodes to {0x0A, 0x1B}.
			hexString = hexString.Replace("-", string.Empty);

			// (n / 2) * 2 equals n only for even n; for example, 5 digits give 4, so an odd digit
			// count throws.
			if (hexString.Length != (hexString.Length / 2) * 2)
				throw new ArgumentOutOfRangeException("hexString");

			var retval = new byte[hexString.Length / 2];
			for (int i = 0; i < hexString.Length - 1; i += 2)
			{
				retval[i / 2] = byte.Parse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
			}
			return retval;
		}

		private static bool compare(byte[] lhs, byte[] rhs)
		{
			// Compares up to the longer length, treating bytes past the end of the shorter array
			// as zero, and returns false at the first difference.
			int lLength = lhs.Length;
			int rLength = rhs.Length;
			int len = (lLength > rLength) ? lLength : rLength;

			for (int i = 0; i < len; ++i)
			{
				byte l = (lLength > i) ? lhs[i] : (byte)0;
				byte r = (rLength > i) ? rhs[i] : (byte)0;
				if (l != r)
					return false;
			}
			return true;
		}

		public static bool FileExists
		{
			get
			{
				if (!serialFileInfo.Exists)
					return false;
				return true;
			}
		}

		private readonly string _wmId;
		public string WmId
		{
			get { return this._wmId; }
		}
	}
}
