using System;
using System.Security;
using System.Windows.Forms;
using Exchanger.Global;

namespace Exchanger
{
	/// <summary>
	/// Asks the key file's password; the key is read with the owner WMID shown here.
	/// </summary>
	partial class IdPasswordForm : Form
	{
		SecureString _securePassword;

		public IdPasswordForm(ExchangeSettings exchangeSettings)
		{
			InitializeComponent();
			wmIdTextBox.Text = exchangeSettings.OwnerWmId.ToString();
		}

		public SecureString SecurePassword { get { return _securePassword; } }

		private void okButton_Click(object sender, EventArgs e)
		{
			_securePassword = new SecureString();
			foreach (char cPassword in pTextBox.Text)
				_securePassword.AppendChar(cPassword);
			_securePassword.MakeReadOnly();
			DialogResult = DialogResult.OK;
		}
	}
}
