/*
 * A web interface whose Send always throws NotSupportedException, so it never makes a request.
 * Constructing it still builds the base Transmitter.
 */
using System;
using System.Diagnostics;
using Exchanger.Global;
using Exchanger.WebInterfaces.Base;

namespace Exchanger.WebInterfaces
{
	[DebuggerNonUserCode]
		sealed class W9 : W
	{
		private const string URL = "https://wm.exchanger.ru/asp/wmqrfromtrins.asp?isxtrid={0}&desttrid={1}";
		private const string LOGIN_HOST = "login.wmtransfer.com";

		public W9(ExchangeSettings exchangeSettings) : base(exchangeSettings)	{}

		public void Send(int isxtrid, int desttrid)
		{
			throw new NotSupportedException();
		}
	}
}
