/*
 * Passes an id to a sender chosen by the configured authentication mode: Classic builds its sender
 * from both settings objects, Light from the exchange settings alone.
 */
using Exchanger.Global;
using Exchanger.WebInterfaces;

namespace Exchanger.Accessors
{
    class DeleteBidAccessor
    {
        readonly Global.SettingsKeyHolder _securitySettings;
        readonly ExchangeSettings _exchangeSettings;

        public DeleteBidAccessor(Global.SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
        {
            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;
        }

        public void Do(int id)
        {
            // Mode is read on every call; any value other than Classic or Light throws
            // NotSupportedException before anything is sent.
            switch (_exchangeSettings.Mode)
            {
                case ExchangeSettings.AuthenticationMode.Classic:
                    new Interfaces.I5(new Initializer(_securitySettings, _exchangeSettings)).Send(id);
                    break;
                case ExchangeSettings.AuthenticationMode.Light:
                    new W5(_exchangeSettings).Send(id);
                    break;
                default:
                    throw new System.NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
            }
        }
    }
}
