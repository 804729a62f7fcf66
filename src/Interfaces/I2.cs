/*
 * Downloads the query list for one exchange type, the type number being placed into the address.
 * As in I1, the request is tried up to three times. Each "WMExchnagerQuerys/query" node becomes a
 * Query, and the path must match the response's element names letter for letter.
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
	internal sealed class I2 : I
	{
		private const string URI_CLASSIC = @"http://wm.exchanger.ru/asp/XMLWMList.asp?exchtype={0}";

		/// <summary>
		/// Set by Send and read by IUri, so the value lives between those two steps on this
		/// instance.
		/// </summary>
		private int _exchtype;

		protected override Uri IUri
		{
			get
			{
				return new Uri(String.Format(null, URI_CLASSIC, _exchtype));
			}
		}

		public List<Query> Send(int exchtype)
		{
			// Must be assigned before GetAnswer, because IUri builds the address from this field.
			// With exchtype 5 the query string ends in "exchtype=5".
			_exchtype = exchtype;

			XmlNodeList nodes;

			try
			{
				XmlParser xmlParser = GetAnswer(null, false);
				nodes = xmlParser.GetNodeList("WMExchnagerQuerys/query");
			}
			catch (Exception)
			{
				try
				{
					XmlParser xmlParser = GetAnswer(null, false);
					nodes = xmlParser.GetNodeList("WMExchnagerQuerys/query");
				}
				catch (Exception)
				{
					XmlParser xmlParser = GetAnswer(null, false);
					nodes = xmlParser.GetNodeList("WMExchnagerQuerys/query");
				}
			}

			List<Query> queries = new List<Query>();

			foreach (XmlNode node in nodes)
			{
				queries.Add(new Query(node));
			}

			return queries;
		}
	}
}
