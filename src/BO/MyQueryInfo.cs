/*
 * Holds one query's id and two rates, plus the Automat settings, along with a mutable SetTotal
 * flag and TotalAmount that callers fill in later.
 */
namespace Exchanger.BO;

class MyQueryInfo
{
    private readonly int _id;
    private readonly RateType _rate;
    private readonly RateType _oppositeRate;
    private readonly bool _automat;
    private readonly RateType _automatRate;
    private readonly RateType _automatDeviation;
    private readonly AmountType _ignoreAmount;

    public int Id { get { return _id; } }

    public RateType Rate { get { return _rate; } }

    public RateType OppositeRate { get { return _oppositeRate; } }

    public bool Automat { get { return _automat; } }

    public RateType AutomatRate { get { return _automatRate; } }

    public RateType AutomatDeviation { get { return _automatDeviation; } }

    public AmountType IgnoreAmount { get { return _ignoreAmount; } }

    public bool SetTotal { get; set; }

    public AmountType TotalAmount { get; set; }

    /// <summary>
    /// Leaves Automat false and AutomatRate, AutomatDeviation and IgnoreAmount at their type
    /// defaults; SetTotal stays false and TotalAmount stays a zero amount until assigned.
    /// </summary>
    public MyQueryInfo(int id, RateType rate, RateType oppositeRate)
    {
        _id = id;
        _rate = rate;
        _oppositeRate = oppositeRate;
        _automat = false;
    }

    /// <summary>
    /// Sets Automat true and explicitly starts SetTotal as false; TotalAmount stays a zero
    /// AmountType until assigned.
    /// </summary>
    public MyQueryInfo(int id, RateType rate, RateType oppositeRate, RateType automatRate, RateType automatDeviation, AmountType ignoreAmount)
    {
        _id = id;
        _rate = rate;
        _oppositeRate = oppositeRate;
        _automat = true;
        _automatRate = automatRate;
        _automatDeviation = automatDeviation;
        _ignoreAmount = ignoreAmount;
        this.SetTotal = false;
    }
}
