/*
 * Builds a query record, either from a row of string fields or from an XML node, and adds the
 * exchange type id. The string path parses amounts, rates and the date itself and looks up the
 * exchange type by a pair of currency codes. The XML path leaves the other fields to the base
 * class.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Globalization;
using Exchanger.Accessors;

namespace Exchanger.BO
{
	[DebuggerNonUserCode]
		sealed class MyQuery : Query
	{
		private readonly Int32 _exchTypeId;

		public Int32 ExchTypeId { get { return _exchTypeId; } }

		public MyQuery(string[] values)
			: base(null)
		{
			// Each amount field holds a number, a space and a code. The three characters after the
			// first space are taken, so "10 ABCD" gives "ABC".
			var iso1 = values[1].Substring(values[1].IndexOf(" ") + 1, 3);
			var iso2 = values[2].Substring(values[2].IndexOf(" ") + 1, 3);

			// The table is refreshed before the lookup.
			ExchTypesAccessor.Refresh();
			_exchTypeId = ExchTypesAccessor.Get(iso1, iso2).Value.Id;
			Id = Int32.Parse(values[0], NumberFormatInfo.InvariantInfo);
			AmountIn = AmountType.Parse(values[1].Substring(0, values[1].IndexOf(" ")));
			AmountOut = AmountType.Parse(values[2].Substring(0, values[2].IndexOf(" ")));
			InOutRate = RateType.Parse(values[3]);
			OutInRate = RateType.Parse(values[4]);
			// The row has no values for these fields, so they get new default instances.
			ProcentBankRate = new PercentType();
			AllAmountIn = new AmountType();
			QueryDate = WmDateTime.Parse(values[5]);
		}

		public MyQuery(XmlNode node)
			: base(node)
		{
			// The exchange type is read from the "exchtype" attribute as an invariant-culture
			// integer.
			_exchTypeId = Int32.Parse(node.Attributes["exchtype"].Value, NumberFormatInfo.InvariantInfo);
		}
	}
}
