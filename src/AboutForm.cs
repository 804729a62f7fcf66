using System;
using System.Windows.Forms;
using Exchanger.Global;

namespace Exchanger
{
	partial class AboutForm : Form
	{
		public AboutForm(ExchangeSettings exchangeSettings) { throw new NotImplementedException(); }
	}
}
