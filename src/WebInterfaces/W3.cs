/*
 * Web interface for a list page. It passes the exchange settings to the base W and declares the
 * page address and a login host as constants.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Security;
using Exchanger.WebInterfaces.Base;

namespace Exchanger.WebInterfaces
{
	[DebuggerNonUserCode]
	internal sealed class W3 : W
	{
		private const string URL = @"http://wm.exchanger.ru/asp/wmlist2.asp";
		private const string LOGIN_HOST = "login.wmtransfer.com";

		public W3(ExchangeSettings exchangeSettings)
			: base(exchangeSettings)
		{ }

		public List<MyQuery> Send()
		{
			throw new NotSupportedException();
		}
	}
}
