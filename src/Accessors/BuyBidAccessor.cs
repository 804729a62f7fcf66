/*
 * Picks how a buy request is sent from the exchange settings' authentication mode and passes both
 * integer arguments through unchanged to I9 (Classic) or W9 (Light).
 */
using Exchanger.Global;

namespace Exchanger.Accessors
{
	sealed class BuyBidAccessor
	{
		readonly Exchanger.Global.SettingsKeyHolder _securitySettings;
		readonly Exchanger.Global.ExchangeSettings _exchangeSettings;

		public BuyBidAccessor(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;
		}

		/// <summary>
		/// A new sender object is built on every call, so nothing carries over between calls; any
		/// mode other than Classic or Light throws NotSupportedException with the mode in its
		/// message.
		/// </summary>
		public void Buy(int my, int dest)
		{
			switch (_exchangeSettings.Mode)
			{
				case ExchangeSettings.AuthenticationMode.Classic:
					{
						new Exchanger.Interfaces.I9(new Initializer(_securitySettings, _exchangeSettings)).Send(my, dest);
						break;
					}
				case ExchangeSettings.AuthenticationMode.Light:
					{
						new Exchanger.WebInterfaces.W9(_exchangeSettings).Send(my, dest);
						break;
					}
				default:
					{
						throw new System.NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
					}
			}
		}
	}
}
