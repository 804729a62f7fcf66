/*
 * Base for web-page interfaces. Each instance owns one Transmitter built from the given settings,
 * and subclasses send form posts through HTTPSend.
 */
using System;
using System.Diagnostics;
using System.Net;
using Exchanger.HTTP;
using Exchanger.Global;

namespace Exchanger.WebInterfaces.Base
{
	[DebuggerNonUserCode]
	abstract class W
	{
		private readonly Transmitter _transmitter;
		private readonly ExchangeSettings _exchangeSettings;

		protected Transmitter.ResponseDetails HTTPSend(Uri uri, POSTContainer question)
		{
			return _transmitter.Send(uri, question);
		}

		protected W(ExchangeSettings exchangeSettings)
		{
			// With null settings the transmitter has no cookies or client certificate, and
			// _exchangeSettings stays null.
			if (null == exchangeSettings)
				_transmitter = new Transmitter(null, null);
			else
			{
				_exchangeSettings = exchangeSettings;
				// The Transmitter constructor throws LicenseException when the certificate subject
				// lacks the license WmId.
				_transmitter = new Transmitter(_exchangeSettings.CookieContainer, _exchangeSettings.Certificate);
			}
		}
	}
}
