/*
 * Requests the user's own bids from the classic XML endpoint and turns each returned query node
 * into a MyQuery. The base class supplies Id, GetSign and GetAnswer. Send fills the request
 * template, signs the wmid, type and queryid it sends, and reads the nodes of the answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Interfaces.Base;
using System.Xml;

namespace Exchanger.Interfaces
{
	/// <summary>
	/// The user's own bids.
	/// </summary>
	[DebuggerNonUserCode]
	internal sealed class I3 : I
	{
		private const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLWMList2.asp";
		private const string QUESTION = "<wm.exchanger.request><wmid></wmid><signstr></signstr><type></type><queryid></queryid></wm.exchanger.request>";

		protected override Uri IUri
		{
			get
			{
				return new Uri(URI_CLASSIC);
			}
		}

		public I3(IInitializer initializer)
			: base(initializer)
		{ }

		/// <summary>
		/// Type 1 and queryid -1 ask for every bid with an amount left.
		/// </summary>
		public List<MyQuery> Send()
		{
			// The same three values go into the signature and into the request fields, so the
			// signature covers exactly what is sent.
			const int type = 1, queryid = -1;
			XmlParser question = new XmlParser(QUESTION);
			question["wmid"] = Id.ToString();
			question["signstr"] = GetSign(Id, type, queryid);
			question["type"] = type.ToString();
			question["queryid"] = queryid.ToString();

			XmlParser answer = GetAnswer(question, true);

			List<MyQuery> queries = new List<MyQuery>();
			// An answer with no matching nodes gives an empty list rather than an error.
			foreach (XmlNode node in answer.GetNodeList("WMExchnagerQuerys/query"))
			{
				queries.Add(new MyQuery(node));
			}
			return queries;
		}
	}
}
