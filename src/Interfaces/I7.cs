/*
 * Sends a signed XML request with the wmid, operation id and union operation id to the endpoint in
 * IUri. It fills the QUESTION template and posts it through the base GetAnswer, making up to three
 * attempts.
 */
using System;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Interfaces.Base;

namespace Exchanger.Interfaces
{
	[DebuggerNonUserCode]
		sealed class I7 : I
	{
		private const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLTransUnion.asp";
		private const string QUESTION = "<wm.exchanger.request><wmid></wmid><signstr></signstr>" +
			"<operid></operid><unionoperid></unionoperid></wm.exchanger.request>";

		protected override Uri IUri
		{
			get
			{
				return new Uri(URI_CLASSIC);
			}
		}

		public I7(IInitializer initializer) : base(initializer)	{}

		public void Send(Int32 operid, Int32 unionoperid)
		{
			XmlParser xml = new XmlParser(QUESTION);

			xml["wmid"] = Id.ToString();
			// The signature covers the wmid, operid and unionoperid together.
			xml["signstr"] = GetSign(Id, operid, unionoperid);
			xml["operid"] = operid.ToString();
			xml["unionoperid"] = unionoperid.ToString();

			// The first two failures of any kind are swallowed and the request is sent again. An
			// exception from the third attempt reaches the caller.
			try
			{
				GetAnswer(xml, true);
			}
			catch (Exception)
			{
				try
				{
					GetAnswer(xml, true);
				}
				catch (Exception)
				{
					// повторяем то же последний раз
					GetAnswer(xml, true);
				}
			}
		}
	}
}
