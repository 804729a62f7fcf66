// Stand-in for the WebMoney exchanger's XML interfaces (for tests and local runs):
// the order book, the purses and the recorded exchanges, and the answer of each interface.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ExchangerServer;

sealed class Refusal(int code, string text) : Exception(text)
{
    public int Code { get; } = code;
}

sealed class Bid
{
    public int Id, Type;
    public string Wmid, InPurse, OutPurse;
    public decimal In, Out; // what is left to give (send currency), what is wanted for it
    public DateTime Date;
}

// One side of an exchange, seen from direction Type: Sent of its send currency for Got of its receive one.
sealed class Deal(int type, DateTime date, decimal sent, decimal got)
{
    public int Type = type;
    public DateTime Date = date;
    public decimal Sent = sent, Got = got;
}

sealed class Book(decimal start)
{
    const string Letters = "ZERUBYG";
    // Reference value of each currency in WMZ, for BaseRate and procentbankrate.
    static readonly decimal[] Ref = { 1m, 1.08m, 0.011m, 0.024m, 0.31m, 0.00008m, 75m };
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    readonly Dictionary<string, decimal> _purses = new();
    readonly List<Bid> _bids = new();
    readonly List<Deal> _deals = new();
    int _next = 1001;

    // Directions 1..42: send currency s, receive currency r, s != r, in Letters order.
    static int Dir(int s, int r) => s * 6 + (r < s ? r : r - 1) + 1;
    static int Send(int t) => (t - 1) / 6;
    static int Recv(int t) { int s = Send(t), k = (t - 1) % 6; return k < s ? k : k + 1; }
    static string Cur(int i) => "WM" + Letters[i];
    static decimal BankRate(int t) => Ref[Send(t)] / Ref[Recv(t)];
    static DateTime Moscow => DateTime.UtcNow.AddHours(3);

    public static string Amt(decimal d) => d.ToString("0.##", Inv).Replace('.', ',');
    public static string Rate(decimal d) => d.ToString("0.########", Inv).Replace('.', ',');

    public static decimal Num(string s)
    {
        if (s == null || !decimal.TryParse(s.Trim().Replace(',', '.'), NumberStyles.AllowDecimalPoint, Inv, out var d))
            throw new Refusal(-5, "Неверное число: " + s);
        return d;
    }

    static int Int(string s)
    {
        if (s == null || !int.TryParse(s.Trim(), NumberStyles.AllowLeadingSign, Inv, out var i))
            throw new Refusal(-1, "Неверное целое число: " + s);
        return i;
    }

    static decimal Money(string s)
    {
        var d = Math.Round(Num(s), 2);
        if (d <= 0) throw new Refusal(-5, "Сумма должна быть больше нуля: " + s);
        return d;
    }

    static int Type(string s)
    {
        var t = Int(s);
        if (t < 1 || t > 42) throw new Refusal(-1, "Неизвестное направление обмена: " + s);
        return t;
    }

    static int Purse(string s)
    {
        if (s == null || !Regex.IsMatch(s, "^[ZERUBYG][0-9]{12}$")) throw new Refusal(-4, "Неверный кошелек: " + s);
        return Letters.IndexOf(s[0]);
    }

    /// <summary>
    /// A purse the stub has not seen yet holds the start balance given to the Book, so any
    /// well-formed purse number has money, unlike the real exchanger, which uses the purse's actual
    /// WebMoney balance.
    /// </summary>
    decimal Balance(string purse) => _purses.TryGetValue(purse, out var v) ? v : start;
    void Credit(string purse, decimal d) => _purses[purse] = Balance(purse) + d;

    Bid Find(string id)
    {
        var i = Int(id);
        return _bids.Find(b => b.Id == i) ?? throw new Refusal(-3, "Заявка " + i + " не найдена");
    }

    Bid Own(string wmid, string id)
    {
        var b = Find(id);
        if (b.Wmid != wmid) throw new Refusal(-3, "Заявка " + b.Id + " принадлежит другому WMID");
        return b;
    }

    // A bid with nothing left to give or to get goes; what it still holds returns to its in-purse.
    void Trim(Bid b)
    {
        if (b.In > 0 && b.Out > 0) return;
        Credit(b.InPurse, b.In);
        _bids.Remove(b);
    }

    public static XElement Reply(int code, string text, params object[] body) =>
        new("wm.exchanger.response", body, new XElement("retval", code), new XElement("retdesc", text));

    static XElement Ok(params object[] body) => Reply(0, "", body);

    public XElement Handle(string name, NameValueCollection q, XElement req)
    {
        try
        {
            switch (name)
            {
                case "xmlbestrates.asp": return BestRates();
                case "xmlwmlist.asp": return List(Type(q["exchtype"]));
                case "xmlquerysstats.asp": return Stats(q);
                case "xmlwmlist2.asp": case "xmltransdel.asp": case "xmltransizm.asp":
                case "xmltransunion.asp": case "xmltrustpay.asp": case "xmlqrfromtrins.asp": break;
                default: return null;
            }
            string wmid = (string)req?.Element("wmid"), sign = (string)req?.Element("signstr");
            // Only the presence of signstr is checked here, not whether it is a valid signature,
            // whereas the real signed interfaces verify it against the WMID's key.
            if (wmid == null || !Regex.IsMatch(wmid, "^[0-9]{12}$") || string.IsNullOrEmpty(sign))
                throw new Refusal(-2, "Запрос не подписан или WMID неверен");
            string F(string n) => (string)req.Element(n);
            switch (name)
            {
                case "xmlwmlist2.asp": return Mine(wmid, Int(F("queryid")));
                case "xmltransdel.asp": return Delete(Own(wmid, F("operid")));
                case "xmltransizm.asp": return Change(Own(wmid, F("operid")), Int(F("curstype")), Num(F("cursamount")));
                case "xmltransunion.asp": return Union(Own(wmid, F("operid")), Own(wmid, F("unionoperid")));
                case "xmltrustpay.asp": return Pay(wmid, F("inpurse"), F("outpurse"), F("inamount"), F("outamount"));
                default: return Buy(Own(wmid, F("isxtrid")), Find(F("desttrid")));
            }
        }
        catch (Refusal r)
        {
            return Reply(r.Code, r.Message);
        }
    }

    IEnumerable<Bid> Best(int t) => _bids.Where(b => b.Type == t).OrderBy(b => b.Out / b.In).ThenBy(b => b.Id);

    XElement Query(Bid b, decimal all, bool mine) => new("query",
        new XAttribute("id", b.Id),
        mine ? new XAttribute("exchtype", b.Type) : null,
        new XAttribute("amountin", Amt(b.In)),
        new XAttribute("amountout", Amt(b.Out)),
        new XAttribute("inoutrate", Rate(b.In / b.Out)),
        new XAttribute("outinrate", Rate(b.Out / b.In)),
        new XAttribute("procentbankrate", Amt((b.Out / b.In / BankRate(b.Type) - 1) * 100)),
        new XAttribute("allamountin", Amt(all)),
        new XAttribute("querydate", b.Date.ToString("dd.MM.yyyy H:mm:ss", Inv)));

    XElement BestRates() => Ok(Enumerable.Range(1, 42).Select(t =>
    {
        var best = Best(t).FirstOrDefault();
        return new XElement("row",
            new XAttribute("exchtype", t),
            new XAttribute("Direct", Cur(Send(t)) + " - " + Cur(Recv(t))),
            new XAttribute("BaseRate", Rate(BankRate(t))),
            best == null ? null : new XAttribute("outinrate", Rate(best.Out / best.In)),
            new XAttribute("amountin", Amt(_bids.Where(b => b.Type == t).Sum(b => b.In))));
    }));

    XElement List(int t)
    {
        decimal all = 0;
        return Ok(new XElement("WMExchnagerQuerys",
            new XAttribute("amountin", Cur(Send(t))), new XAttribute("amountout", Cur(Recv(t))),
            Best(t).Select(b => Query(b, all += b.In, false)).ToList()));
    }

    // I3: the wmid's bids (queryid -1: all of them), by direction, best rate first within each.
    XElement Mine(string wmid, int id)
    {
        decimal all = 0;
        int type = 0;
        var rows = _bids.Where(b => b.Wmid == wmid && (id < 0 || b.Id == id))
            .OrderBy(b => b.Type).ThenBy(b => b.Out / b.In).ThenBy(b => b.Id)
            .Select(b => { if (b.Type != type) { type = b.Type; all = 0; } return Query(b, all += b.In, true); })
            .ToList();
        return Ok(new XElement("WMExchnagerQuerys", new XAttribute("wmid", wmid), rows));
    }

    XElement Delete(Bid b)
    {
        Credit(b.InPurse, b.In);
        _bids.Remove(b);
        return Ok();
    }

    // curstype 0: the new inoutrate, 1: the new outinrate; amountin stays, amountout follows.
    XElement Change(Bid b, int curstype, decimal rate)
    {
        if (curstype != 0 && curstype != 1) throw new Refusal(-1, "Неверный curstype: " + curstype);
        var o = rate <= 0 ? 0 : Math.Round(curstype == 0 ? b.In / rate : b.In * rate, 2);
        if (o <= 0) throw new Refusal(-5, "Неверный курс: " + Rate(rate));
        b.Out = o;
        return Ok();
    }

    XElement Union(Bid a, Bid u)
    {
        if (a == u) throw new Refusal(-6, "Заявку нельзя объединить с ней самой");
        if (a.Type != u.Type) throw new Refusal(-6, "Заявки разных направлений");
        a.Out = Math.Round((a.In + u.In) * a.Out / a.In, 2);
        a.In += u.In;
        _bids.Remove(u);
        return Ok();
    }

    XElement Pay(string wmid, string inpurse, string outpurse, string inamount, string outamount)
    {
        int s = Purse(inpurse), r = Purse(outpurse);
        if (s == r) throw new Refusal(-6, "Валюты кошельков совпадают");
        decimal i = Money(inamount), o = Money(outamount);
        if (Balance(inpurse) < i) throw new Refusal(-60, "Недостаточно средств на кошельке " + inpurse);
        Credit(inpurse, -i);
        var b = new Bid { Id = _next++, Type = Dir(s, r), Wmid = wmid, InPurse = inpurse, OutPurse = outpurse, In = i, Out = o, Date = Moscow };
        _bids.Add(b);
        var reply = Ok();
        reply.Element("retval").Add(new XAttribute("operid", b.Id));
        return reply;
    }

    // I9: x buys from d (the opposite direction) at d's rate, as far as both go.
    XElement Buy(Bid x, Bid d)
    {
        if (d.Type != Dir(Recv(x.Type), Send(x.Type))) throw new Refusal(-6, "Заявки " + x.Id + " и " + d.Id + " не встречные");
        decimal s, r; // s: x's currency, goes to d; r: d's currency, goes to x
        if (x.In >= d.Out) { s = d.Out; r = d.In; }
        else { s = x.In; r = Math.Round(x.In * d.In / d.Out, 2); }
        if (r <= 0) throw new Refusal(-5, "Слишком малая сумма для обмена");
        var xRate = x.Out / x.In;
        x.In -= s;
        x.Out = Math.Round(x.In * xRate, 2);
        d.In -= r;
        d.Out -= s;
        Credit(x.OutPurse, r);
        Credit(d.OutPurse, s);
        var now = Moscow;
        _deals.Add(new Deal(x.Type, now, s, r));
        _deals.Add(new Deal(d.Type, now, r, s));
        Trim(x);
        Trim(d);
        return Ok();
    }

    // History: the exchanges of a direction on one day (Moscow time), a row per hour that has any;
    // rates are in the receive currency per unit of the send currency, sumall in the send currency.
    XElement Stats(NameValueCollection q)
    {
        var t = Type(q["exchtype"]);
        DateTime day;
        try { day = new DateTime(Int(q["yearstats"]), Int(q["monthstats"]), Int(q["daystats"])); }
        catch (ArgumentOutOfRangeException) { throw new Refusal(-1, "Неверная дата"); }
        return Ok(_deals.Where(e => e.Type == t && e.Date.Date == day).GroupBy(e => e.Date.Hour).OrderBy(g => g.Key)
            .Select(g => new XElement("row",
                new XAttribute("hour", g.Key),
                new XAttribute("avgrate", Rate(g.Sum(e => e.Got) / g.Sum(e => e.Sent))),
                new XAttribute("minrate", Rate(g.Min(e => e.Got / e.Sent))),
                new XAttribute("maxrate", Rate(g.Max(e => e.Got / e.Sent))),
                new XAttribute("cntall", g.Count()),
                new XAttribute("sumall", Amt(g.Sum(e => e.Sent))))));
    }
}
