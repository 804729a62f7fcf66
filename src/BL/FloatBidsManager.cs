/*
 * Keeps the key holder and exchange settings it is constructed with, and shares a static lock
 * object and a volatile thread counter across all instances, while Do ends in
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Exchanger.Global;
using Exchanger.BO;

namespace Exchanger.BL
{
	sealed class FloatBidsManager
	{
		readonly Exchanger.Global.SettingsKeyHolder _securitySettings;
		readonly Exchanger.Global.ExchangeSettings _exchangeSettings;
		/// <summary>
		/// Static, so every instance and caller in the process locks the same object.
		/// </summary>
		public static readonly object Point = new object();
		public static volatile int ThreadsCount = 0;

		public FloatBidsManager(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;
		}

		/// <summary>
		/// This always throws NotSupportedException, as BuyOppositeManager.Do does.
		/// </summary>
		public System.Collections.Generic.List<Exchanger.BO.MessageItem> Do()
		{
			throw new System.NotSupportedException();
		}
	}
}
