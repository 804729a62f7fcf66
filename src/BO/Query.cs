/*
 * Holds one exchange query's id, amounts, rates, bank percent and date, filled either from an XML
 * node's attributes or, through MQuery, from an array of text cells. Query's constructor returns
 * early on a null node, so MQuery can call it with null and set every property itself through the
 * protected setters.
 */
using System.Xml;

namespace Exchanger.BO
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Query
    {
        public Query(XmlNode node)
        {
            if(null == node)
            {
                return;
            }
			// These attributes are required: a missing one makes the indexer return null and
			// .Value throw, while procentbankrate and allamountin fall back to default values when
			// absent.
			Id = int.Parse(node.Attributes["id"].Value);
			AmountIn = AmountType.Parse(node.Attributes["amountin"].Value);
			AmountOut = AmountType.Parse(node.Attributes["amountout"].Value);
			InOutRate = RateType.Parse(node.Attributes["inoutrate"].Value);
			OutInRate = RateType.Parse(node.Attributes["outinrate"].Value);
			ProcentBankRate = null == node.Attributes["procentbankrate"] ? default(PercentType)
			                  	: PercentType.Parse(node.Attributes["procentbankrate"].Value);
			AllAmountIn = null == node.Attributes["allamountin"] ? default(AmountType) 
			              	: AmountType.Parse(node.Attributes["allamountin"].Value);
			QueryDate = WmDateTime.Parse(node.Attributes["querydate"].Value);
        }
        public int Id { get; protected set; }
        public AmountType AmountIn { get; protected set; }
        public AmountType AmountOut { get; protected set; }
        public RateType InOutRate { get; protected set; }
        public RateType OutInRate { get; protected set; }
        public PercentType ProcentBankRate { get; protected set; }
        public AmountType AllAmountIn { get; protected set; }
        public WmDateTime QueryDate { get; protected set; }
    }

    [System.Diagnostics.DebuggerNonUserCode]
    internal class MQuery : Query
    {
        public MQuery(string[] item)
            : base(null)
        {
            // Cells are read by position: 0 id, 1 amount in, 2 amount out, 3 and 4 the two rates,
            // 5 total amount in, 6 date.
            Id = int.Parse(item[0]);
            AmountIn = AmountType.Parse(item[1]);
            AmountOut = AmountType.Parse(item[2]);
            AllAmountIn = AmountType.Parse(item[5]);
            QueryDate = WmDateTime.Parse(item[6]);
            // Exactly one of the two rate cells carries the bank percent in parentheses. For
            // example, "1.25 (0.5%)" gives rate "1.25" and percent "0.5". If neither cell has one,
            // rateParts[1] throws.
            var rateParts = item[3].Split('(');
            if (2 == rateParts.Length)
            {
                InOutRate = RateType.Parse(rateParts[0].TrimEnd(' '));
                OutInRate = RateType.Parse(item[4]);
            }
            else
            {
                rateParts = item[4].Split('(');
                InOutRate = RateType.Parse(item[3]);
                OutInRate = RateType.Parse(rateParts[0].TrimEnd(' '));
            }
            // rateParts now holds the split of whichever cell carried the parentheses, so the
            // percent comes from that cell with the leading space and the trailing ")" and "%"
            // removed.
            ProcentBankRate = PercentType.Parse(rateParts[1].TrimStart(' ').TrimEnd(')', '%'));
        }
    }
}
