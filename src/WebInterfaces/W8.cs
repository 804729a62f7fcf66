/*
 * Web-interface class built on W from the exchange settings. Its only operation, Send, takes an
 * exchange type, two purses and two amounts, but it always throws NotSupportedException, so
 * callers get no order id from it.
 */
using System;
using System.Diagnostics;
using System.Web.Services.Protocols;
using Exchanger.Global;
using Exchanger.BO;
using Exchanger.BL;
using Exchanger.WebInterfaces.Base;

namespace Exchanger.WebInterfaces
{
    [DebuggerNonUserCode]
    internal sealed class W8 : W
    {
        #region fields

        private const string URL1 = "https://wm.exchanger.ru/asp/wmtransnew.asp";
        private const string URL2 = "https://wm.exchanger.ru/asp/wmtransnewupd.asp";

        private const string LOGIN_HOST = "login.wmtransfer.com";

        #endregion

        #region methods

        public W8( ExchangeSettings exchangeSettings )
            : base( exchangeSettings )
        {
        }

        public int Send( int exchtype , Purse pursein , Purse purseout , AmountType amountin , AmountType amountout )
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
