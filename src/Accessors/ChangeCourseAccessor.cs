using Exchanger.BO;
using Exchanger.Global;
using Exchanger.WebInterfaces;

namespace Exchanger.Accessors
{
    class ChangeCourseAccessor
    {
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
            switch (_exchangeSettings.Mode)
            {
                case ExchangeSettings.AuthenticationMode.Classic:
                    Interfaces.I6 i6 = new Interfaces.I6(new Initializer(_securitySettings, _exchangeSettings));
                    i6.Send(id, rate);
                    break;
                case ExchangeSettings.AuthenticationMode.Light:
                    W6 w6 = new WebInterfaces.W6(_exchangeSettings);
                    w6.Send(id, rate);
                    break;
                default:
                    throw new System.NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
            }
        }
    }
}
