/*
 * Both Send overloads end in NotSupportedException; the two-argument form forwards with curstype
 * 0.
 */
using System;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.HTTP;
namespace Exchanger.WebInterfaces;

[System.Diagnostics.DebuggerNonUserCode]
sealed class W6 : Base.W
{
    private const string URL = "https://wm.exchanger.ru/asp/wmtransizmupd.asp?operid={0}";
    private const string LOGIN_HOST = "login.wmtransfer.com";

    public W6(ExchangeSettings exchangeSettings)
        : base(exchangeSettings)
    {
    }

    public void Send(int operid, RateType cursamount)
    {
        this.Send(operid, cursamount, 0);
    }

    /// <summary>
    /// Throws for every input before operid, cursamount or curstype is used.
    /// </summary>
    public void Send(int operid, RateType cursamount, int curstype)
    {
        throw new NotSupportedException();
    }
}
