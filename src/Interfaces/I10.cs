using System;
using System.Collections.Generic;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Interfaces.Base;
using System.Xml;

namespace Exchanger.Interfaces
{
	/// <summary>
	/// The history of rates: a direction's exchanges on one day, a row per hour that had any.
	/// </summary>
	[DebuggerNonUserCode]
	internal sealed class I10 : I
	{
		private const string URI_CLASSIC = @"http://wm.exchanger.ru/asp/XMLQuerysStats.asp?exchtype={0}&grouptype={1}&yearstats={2}&monthstats={3}&daystats={4}";

		// Grouped by hours of the one day asked for.
		private const int GROUPTYPE_HOURS = 3;

		private int _exchtype;
		private DateTime _day;

		protected override Uri IUri
		{
			get
			{
				return new Uri(String.Format(null, URI_CLASSIC, _exchtype, GROUPTYPE_HOURS, _day.Year, _day.Month, _day.Day));
			}
		}

		/// <summary>
		/// day is a date of the server, in Moscow time. A nonzero retval (unknown direction, bad
		/// date) throws ExchangerException; a day without exchanges gives an empty list.
		/// </summary>
		public List<QueryStats> Send(int exchtype, DateTime day)
		{
			_exchtype = exchtype;
			_day = day;

			XmlParser xmlParser = GetAnswer(null, true);

			List<QueryStats> rows = new List<QueryStats>();
			foreach (XmlNode node in xmlParser.GetNodeList("row"))
			{
				rows.Add(new QueryStats(node));
			}

			return rows;
		}
	}
}
