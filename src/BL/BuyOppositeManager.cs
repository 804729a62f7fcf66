/*
 * Keeps the security and exchange settings given to its constructor, alongside static members that
 * every instance shares.
 */
using System;
using System.Collections.Generic;
using Exchanger.Global;
using Exchanger.BO;
using Exchanger.Interfaces;

namespace Exchanger.BL
{
	sealed class BuyOppositeManager
	{
		readonly Exchanger.Global.SettingsKeyHolder _securitySettings;
		readonly Exchanger.Global.ExchangeSettings _exchangeSettings;
		/// <summary>
		/// Point and ThreadsCount are static, so all instances and threads see one lock object and
		/// one counter; volatile means each read sees the latest write.
		/// </summary>
		public static readonly object Point = new object();
		public static volatile int ThreadsCount = 0;

		public BuyOppositeManager(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;
		}


		public System.Collections.Generic.List<Exchanger.BO.MessageItem> Do()
		{
			throw new System.NotSupportedException();
		}
	}
}
