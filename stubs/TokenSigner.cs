// A plain stand-in for the eToken hardware signer, a device that cannot be had here. It does not
// talk to any token: it returns a deterministic 132-hex-digit string computed from the WMID and the
// text, so the requests that use it are well formed, but the exchanger service cannot verify them.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Exchanger.Security
{
	internal sealed class TokenSigner
	{
		private const int SIGNATURE_SIZE = 66;

		private readonly string _wmid;

		public TokenSigner(string wmid)
		{
			_wmid = wmid ?? throw new ArgumentNullException("wmid");
		}

		/// <summary>
		/// SHA-256 of a counter byte, the WMID, a newline and the text, for counters 0, 1, 2: 96
		/// bytes, of which the first 66 are written as 132 lowercase hex digits.
		/// </summary>
		public string Sign(string text)
		{
			if (text == null)
				throw new ArgumentNullException("text");

			byte[] data = Encoding.UTF8.GetBytes("\0" + _wmid + "\n" + text);
			StringBuilder result = new StringBuilder(SIGNATURE_SIZE * 2);
			using (SHA256 sha = SHA256.Create())
			{
				for (byte counter = 0; result.Length < SIGNATURE_SIZE * 2; counter++)
				{
					data[0] = counter;
					foreach (byte b in sha.ComputeHash(data))
					{
						if (result.Length < SIGNATURE_SIZE * 2)
							result.Append(b.ToString("x2"));
					}
				}
			}
			return result.ToString();
		}
	}
}
