/*
 * Answers the .NET licensing framework's license requests from the file beside the executable. It
 * loads the file as XML, decrypts the document in place with Crypto.Decrypt, and checks the result
 * with LicenseHelper.IsValid. The accepted XML is wrapped in a private License subclass. A
 * missing, malformed, undecryptable or rejected file all end the same way, as no license.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Exchanger.Security;

namespace Exchanger.msxml
{
    /// <summary>
    /// Gives a license only for a License.lic next to the program that decrypts and passes
    /// LicenseHelper.IsValid; its LicenseKey is the decrypted XML.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed class XmlLicenseProvider : LicenseProvider
    {
        private const string LICENSE_FILE_NAME = "License.lic";

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            string licenseKey = null;
            try
            {
                string appPath = Path.GetDirectoryName(Application.ExecutablePath);
                // With XmlResolver set to null, loading does not fetch external resources such as
                // DTDs named in the file.
                XmlDocument document = new XmlDocument { XmlResolver = null };
                document.Load(string.Format("{0}\\{1}", appPath, LICENSE_FILE_NAME));
                Crypto.Decrypt(document);
                if (LicenseHelper.IsValid(document.OuterXml))
                {
                    licenseKey = document.OuterXml;
                }
            }
            catch (Exception)
            {
                licenseKey = null;
            }

            if (licenseKey == null)
            {
                // Following the LicenseProvider contract, a caller that allows exceptions gets a
                // LicenseException and any other caller gets null.
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance);
                }
                return null;
            }
            return new XmlLicense(licenseKey);
        }

        private sealed class XmlLicense : License
        {
            private readonly string _licenseKey;

            public XmlLicense(string licenseKey)
            {
                _licenseKey = licenseKey;
            }

            public override string LicenseKey
            {
                get { return _licenseKey; }
            }

            /// <summary>
            /// The license holds only a string, so there is nothing to release.
            /// </summary>
            public override void Dispose()
            {
            }
        }
    }
}
