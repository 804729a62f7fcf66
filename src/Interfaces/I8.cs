/*
 * Sends one signed exchange request. Send fills the blank XML template with Id, a GetSign value
 * over the same five inputs, the two purses and the two amounts. It posts the request to the fixed
 * classic address through GetAnswer and returns the operid attribute of retval as an integer.
 */
using System;
using System.Diagnostics;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces.Base;
using Exchanger.Interfaces.Exceptions;
using Exchanger.Properties;

namespace Exchanger.Interfaces
{
	[System.Diagnostics.DebuggerNonUserCode]
	sealed class I8 : Exchanger.Interfaces.Base.I
	{
		const string URI_CLASSIC = "https://wm.exchanger.ru/asp/XMLTrustPay.asp";
		const string QUESTION = "<wm.exchanger.request><wmid></wmid><signstr></signstr><inpurse></inpurse><outpurse></outpurse><inamount></inamount><outamount></outamount></wm.exchanger.request>";

		protected override Uri IUri
		{
			get
			{
				return new Uri(URI_CLASSIC);
			}
		}

		public I8(IInitializer initializer)
			: base(initializer)
		{ }


		public int Send(Purse inpurse, Purse outpurse, AmountType inamount, AmountType outamount)
		{
			// Every element in QUESTION starts empty, and the indexer assignments below fill each
			// one by its element name.
			XmlParser question = new XmlParser(QUESTION);
			XmlParser answer;
			question["wmid"] = Id.ToString();
			question["signstr"] = GetSign(Id, inpurse, outpurse, inamount, outamount);
			question["inpurse"] = inpurse.ToString();
			question["outpurse"] = outpurse.ToString();
			question["inamount"] = inamount.ToString();
			question["outamount"] = outamount.ToString();
			try
			{
				answer = GetAnswer(question, true);
			}
			catch (Exchanger.Interfaces.Exceptions.ExchangerException ex)
			{
				// Code -60 is rethrown as a new ExchangerException with a fixed message about
				// missing funds or no purse access; any other code propagates unchanged through
				// the bare throw.
				if (-60 == ex.Retval)
					throw new Exchanger.Interfaces.Exceptions.ExchangerException(-60, "На Вашем кошельке недостаточно средств или нет доступа к кошельку!");
				else
					throw;
			}
			// int.Parse throws unless the returned attribute text is a valid integer.
			return int.Parse(answer.GetValue("retval/@operid"));
		}
	}
}
