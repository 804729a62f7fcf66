using System;
using System.Security;
using System.Windows.Forms;
using Exchanger.Global;

namespace Exchanger
{
	partial class IdPasswordForm : Form
	{
		public IdPasswordForm(ExchangeSettings exchangeSettings) { throw new NotImplementedException(); }
		public SecureString SecurePassword { get { throw new NotImplementedException(); } }
	}
}
