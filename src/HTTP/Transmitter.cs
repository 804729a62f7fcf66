using System;
using System.Text;
using System.IO;
using System.Web;
using System.ComponentModel;
using System.Net;
using System.Net.Security;
using System.Threading;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Exchanger.Security;

/* 
 * По возможности должен поддерживать только методы POST
 * метод GET оставил только для совместимости. 
 */

namespace Exchanger.HTTP
{
	[DebuggerNonUserCode]
		class Transmitter
	{
		public struct ResponseDetails
		{
			public Uri Url;
			public String HTML;

			public ResponseDetails(Uri url, String html)
			{
				Url = url;
				HTML = html;
			}
		}

		private readonly CookieContainer _cookieContainer;
		private readonly X509Certificate _clientCertificate;
		private readonly Encoding _requestEncoding = Encoding.GetEncoding(1251);

		/// <summary>
		/// If the certificate's subject name lacks the licensed WmId, construction throws
		/// LicenseException.
		/// </summary>
		public Transmitter(CookieContainer cookieContainer, X509Certificate2 clientCertificate)
		{
			_cookieContainer = cookieContainer;
			_clientCertificate = clientCertificate;
			if (null != clientCertificate)
			{
				LicenseHelper h = new LicenseHelper();
				if (-1 == clientCertificate.SubjectName.Name.IndexOf(h.WmId)) throw new LicenseException(typeof(MainForm));
			}
			// The callback is set on the process-wide handler once, however many instances are
			// built: the earlier copy is removed first. It applies to all HTTPS connections in the
			// process.
			ServicePointManager.ServerCertificateValidationCallback -= remoteCertificateValidationCallback;
			ServicePointManager.ServerCertificateValidationCallback += remoteCertificateValidationCallback;
		}

		/// <summary>
		/// Uses no cookies and no client certificate, and returns only the body.
		/// </summary>
		public static String Send(Uri uri, String question)
		{
			// заглушка, присохранении (временном) обратной совместимости
			return new Transmitter(null, null).send(uri, question).HTML;
		}

		public ResponseDetails Send(Uri uri, POSTContainer question)
		{
			return send(uri, null != question ? question.ToString() : null);
		}

		public ResponseDetails send(Uri uri, String question)
		{
			if (null == uri)
				throw new ArgumentNullException("uri");

			// EXCHANGER_SERVER (a base address such as http://127.0.0.1:8080/) redirects every
			// request there, keeping its own path and query.
			String server = Environment.GetEnvironmentVariable("EXCHANGER_SERVER");
			if (false == String.IsNullOrEmpty(server))
				uri = new Uri(server.TrimEnd('/') + uri.PathAndQuery);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727; .NET CLR 3.0.04506.648; .NET CLR 3.5.21022)";
			// 60 000 ms, applied to both GetRequestStream and GetResponse.
			request.Timeout = 60000; // 60с.
			request.KeepAlive = true;
			if (null != _cookieContainer)
				request.CookieContainer = _cookieContainer;
			if (null != _clientCertificate)
				request.ClientCertificates.Add(_clientCertificate);

			// A null or empty question leaves the default GET method and sends no body.
			if (false == String.IsNullOrEmpty(question))
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				StreamWriter streamWriter = null;
				try
				{
					Stream requestStream = request.GetRequestStream();
					// The body is encoded as code page 1251, not UTF-8.
					streamWriter = new StreamWriter(requestStream, _requestEncoding);
					streamWriter.Write(question);
				}
				finally
				{
					// Closing the writer flushes the body into the request stream before
					// GetResponse is called.
					if (null != streamWriter) streamWriter.Close();
				}
			}

			HttpWebResponse  response = null;
			Uri responseUri = null;
			Stream responseStream = null;
			MemoryStream memoryStream = null;
			byte[] buffer;
			int bytes;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
				// ResponseUri follows redirects, so it can differ from the requested uri. It is read
				// here, because a closed response no longer gives it.
				responseUri = response.ResponseUri;
				responseStream = response.GetResponseStream();
				memoryStream = new MemoryStream();
				byte[] bytesInStream = new byte[1024];
				do
				{
					// Read returns 0 only at end of stream. The final zero-length write adds
					// nothing.
					bytes = responseStream.Read(bytesInStream, 0, bytesInStream.Length);
					memoryStream.Write(bytesInStream, 0, bytes);
				} while (bytes != 0);
				buffer = memoryStream.ToArray();
			}
			finally
			{
				if (null != memoryStream) memoryStream.Close();
				if (null != responseStream) responseStream.Close();
				if (null != response) response.Close();
			}

			// The bytes are decoded as code page 1251 first. If the text declares no windows-1251
			// charset, the same bytes are decoded again as UTF-8.
			String html = Encoding.GetEncoding(1251).GetString(buffer);
			if (false == isWindows1251(html)) html = Encoding.UTF8.GetString(buffer);

			return new ResponseDetails(responseUri, html);
		}

		/// <summary>
		/// Case is ignored. The charset value may be bare or in double quotes.
		/// </summary>
		private static Boolean isWindows1251(String text)
		{ return 0 < text.IndexOf("charset=windows-1251", StringComparison.OrdinalIgnoreCase) || 0 < text.IndexOf("charset=\"windows-1251\"", StringComparison.OrdinalIgnoreCase); }

		/// <summary>
		/// A server certificate is accepted only when there are no SSL policy errors.
		/// </summary>
		private static Boolean remoteCertificateValidationCallback(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{ return SslPolicyErrors.None == sslPolicyErrors; }
	}
}
