using System.Xml;

namespace Exchanger.BO
{
    /// <summary>
    /// One hour of a direction's exchanges on a day, parsed from a history row's attributes. A
    /// missing attribute throws NullReferenceException.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal class QueryStats
    {
        public QueryStats(XmlNode node)
        {
            Hour = int.Parse(node.Attributes["hour"].Value);
            AvgRate = RateType.Parse(node.Attributes["avgrate"].Value);
            MinRate = RateType.Parse(node.Attributes["minrate"].Value);
            MaxRate = RateType.Parse(node.Attributes["maxrate"].Value);
            Count = int.Parse(node.Attributes["cntall"].Value);
            Amount = AmountType.Parse(node.Attributes["sumall"].Value);
        }
        public int Hour { get; private set; }
        public RateType AvgRate { get; private set; }
        public RateType MinRate { get; private set; }
        public RateType MaxRate { get; private set; }
        public int Count { get; private set; }
        public AmountType Amount { get; private set; }
    }
}
