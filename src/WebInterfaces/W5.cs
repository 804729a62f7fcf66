/*
 * A web interface built from ExchangeSettings whose Send always throws NotSupportedException, so
 * sending through it never succeeds.
 */
using System;
using Exchanger.Global;

namespace Exchanger.WebInterfaces
{
    [System.Diagnostics.DebuggerNonUserCode]
    sealed class W5 : Base.W
    {
        public W5(ExchangeSettings exchangeSettings)
            : base(exchangeSettings)
        {
        }

        public void Send(int operid)
        {
            throw new NotSupportedException();
        }
    }
}
