/*
 * Submits a new bid and picks the route from the authentication mode. Classic sends through I8,
 * signed by a fresh Initializer. Light refreshes the exchange-type list, looks up the type for the
 * two purse types and sends its id through W8. Any other mode throws NotSupportedException.
 */
using System;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces;
using Exchanger.WebInterfaces;

namespace Exchanger.Accessors
{
	internal sealed class NewBidAccessor
	{
		private readonly SettingsKeyHolder _securitySettings;
		private readonly ExchangeSettings _exchangeSettings;
	
		public NewBidAccessor(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;
		}

		public int Do(Purse inpurse, Purse outpurse, AmountType inamount, AmountType outamount)
		{
			switch (_exchangeSettings.Mode)
			{
				case ExchangeSettings.AuthenticationMode.Classic:

					return new I8(new Initializer(_securitySettings, _exchangeSettings)).Send(inpurse, outpurse, inamount, outamount);

				case ExchangeSettings.AuthenticationMode.Light:

					// Refresh runs before Get so the lookup sees a current type list.
					ExchTypesAccessor.Refresh();
					ExchType? exchType = ExchTypesAccessor.Get(inpurse.Type, outpurse.Type);

					// If Get returns null for this purse pair, exchType.Value throws
					// InvalidOperationException before anything is sent.
					return new W8(_exchangeSettings).Send(exchType.Value.Id, inpurse, outpurse, inamount, outamount);

				default:
					throw new NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
			}
		}
	}
}
