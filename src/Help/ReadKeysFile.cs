/*
 * Loads a key store file of exactly KEYS_LEN bytes into a new byte array and returns it. The file
 * is closed whether or not the read fails.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace Exchanger.Help
{
	[DebuggerNonUserCode]
	internal static class ReadKeysFile
	{
		private const Int32 KEYS_LEN = 164;

		public static byte[] ReadFromName(string fileName)
		{
			if (string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");

			// Длина хранилища
			FileInfo fi = new FileInfo(fileName);
			// The length is checked before the file is opened. A file of 163 or 165 bytes is
			// rejected with ArgumentException.
			if (KEYS_LEN != fi.Length) throw new ArgumentException("Неверный файл ключей!");

			FileStream fs = null;
			byte[] storage = new byte[KEYS_LEN];
			try
			{
				fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				fs.Read(storage, 0, KEYS_LEN);
			}
			finally
			{
				if (null != fs) fs.Close();
			}

			return storage;
		}
	}
}
