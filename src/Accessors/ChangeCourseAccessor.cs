/*
 * Changes the rate of one of the user's bids, choosing the request class by the login mode in the
 * exchange settings. The classic path builds an Initializer from both settings objects for I6. The
 * light path gives only the exchange settings to W6.
 */
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.WebInterfaces;

namespace Exchanger.Accessors
{
    class ChangeCourseAccessor
    {
        /// <summary>
        /// Read only on the classic path, where it goes into the Initializer.
        /// </summary>
        readonly Global.SettingsKeyHolder _securitySettings;
        readonly ExchangeSettings _exchangeSettings;

        public ChangeCourseAccessor(Global.SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
        {
            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;
        }

        /// <summary>
        /// Sets bid id's rate through the interface that matches the configured login mode.
        /// </summary>
        public void Change(int id, RateType rate)
        {
            // Mode is read on every call and a new request object is built each time, so nothing
            // is kept between calls.
            switch (_exchangeSettings.Mode)
            {
                case ExchangeSettings.AuthenticationMode.Classic:
                    new Interfaces.I6(new Initializer(_securitySettings, _exchangeSettings)).Send(id, rate);
                    break;
                case ExchangeSettings.AuthenticationMode.Light:
                    new W6(_exchangeSettings).Send(id, rate);
                    break;
                default:
                    // Any other mode value throws, so a call never ends without sending a request.
                    throw new System.NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
            }
        }
    }
}
