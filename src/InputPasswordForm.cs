using System;
using System.Security;
using System.Windows.Forms;

namespace Exchanger
{
	partial class InputPasswordForm : Form
	{
		SecureString _password;

		public InputPasswordForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Set, read-only, only when OK accepted a non-empty password. The form does not dispose it:
		/// the start reads it after the dialog is gone.
		/// </summary>
		public SecureString Password { get { return _password; } }

		private void okButton_Click(object sender, EventArgs e)
		{
			ValidateChildren(ValidationConstraints.Enabled);
			if (string.IsNullOrEmpty(pTextBox.Text))
				return;
			_password = new SecureString();
			foreach (char cPassword in pTextBox.Text)
				_password.AppendChar(cPassword);
			_password.MakeReadOnly();
			DialogResult = DialogResult.OK;
		}
		private void pTextBox_Validated(object sender, EventArgs e)
		{
			mErrorProvider.SetError(pTextBox, null);
			if (string.IsNullOrEmpty(pTextBox.Text))
				mErrorProvider.SetError(pTextBox, Exchanger.Properties.Resources.WrongData);
		}
	}
}
