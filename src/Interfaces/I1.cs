/*
 * Downloads a list of exchange directions as XML rows from a fixed address. The request is made up
 * to three times, and only the third failure propagates. Each "row" node then becomes an ExchType,
 * and a malformed row throws out of Send with no partial list returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Interfaces.Base;
using System.Xml;

namespace Exchanger.Interfaces
{
	[DebuggerNonUserCode]
	internal sealed class I1 : I
	{
		private const string URI_CLASSIC = @"http://wm.exchanger.ru/asp/XMLbestRates.asp";

		protected override Uri IUri
		{
			get
			{
				return new Uri(URI_CLASSIC);
			}
		}

		public List<ExchType> Send()
		{
			XmlNodeList nodes;

			try
			{
				XmlParser xmlParser = GetAnswer(null, false);
				nodes = xmlParser.GetNodeList("row");
			}
			catch (Exception)
			{
				// This second attempt and the nested third are identical to the first, and their
				// exceptions are discarded until the last one.
				try
				{
					XmlParser xmlParser = GetAnswer(null, false);
					nodes = xmlParser.GetNodeList("row");
				}
				catch (Exception)
				{
					XmlParser xmlParser = GetAnswer(null, false);
					nodes = xmlParser.GetNodeList("row");
				}
			}

			List<ExchType> ls = new List<ExchType>();
			foreach (XmlNode node in nodes)
			{
				ls.Add(new ExchType(node));
			}

			return ls;
		}
	}
}
