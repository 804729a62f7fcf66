/*
 * Dialog that takes an old password and a new one typed twice. It copies both into read-only
 * SecureStrings exposed through OldPassword and Password, which stay null until OK succeeds. Every
 * keystroke in any box revalidates all enabled children, and the Validated handlers set or clear
 * the error icons. The OK handler repeats its own checks and returns without closing on bad input,
 * so DialogResult becomes OK only when the input is valid.
 */
using System;
using System.Windows.Forms;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces.Base;
using Exchanger.Interfaces.Exceptions;
using System.Security;
using Exchanger.Properties;

namespace Exchanger
{
	[System.Diagnostics.DebuggerNonUserCode]
	public partial class ChangePasswordForm : Form
	{
		#region Члены
		//Поля
		SecureString _oldPassword;
		SecureString _password;
		//Свойства
		internal SecureString OldPassword { get { return _oldPassword; } }
		internal SecureString Password { get { return _password; } }
		//Конструкторы
		public ChangePasswordForm()
		{
			InitializeComponent();
		}
		#endregion

		private void opTextBox_TextChanged(object sender, EventArgs e)
		{
			ValidateChildren(ValidationConstraints.Enabled);
		}
		private void pTextBox_TextChanged(object sender, EventArgs e)
		{
			ValidateChildren(ValidationConstraints.Enabled);
		}
		private void rTextBox_TextChanged(object sender, EventArgs e)
		{
			ValidateChildren(ValidationConstraints.Enabled);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			ValidateChildren(ValidationConstraints.Enabled);
			// Both boxes must match, and neither the old nor the new password may be empty.
			if ((pTextBox.Text != rTextBox.Text) || string.IsNullOrEmpty(opTextBox.Text) || string.IsNullOrEmpty(pTextBox.Text))
				return;
			// Each SecureString is filled one character at a time from its box, then sealed with
			// MakeReadOnly so later code cannot append to it.
			_oldPassword = new SecureString();
			foreach (char cPassword in opTextBox.Text)
				_oldPassword.AppendChar(cPassword);
			_oldPassword.MakeReadOnly();
			_password = new SecureString();
			foreach (char cPassword in pTextBox.Text)
				_password.AppendChar(cPassword);
			_password.MakeReadOnly();
			DialogResult = DialogResult.OK;
		}

		private void opTextBox_Validated(object sender, EventArgs e)
		{
			mErrorProvider.SetError(opTextBox, null);
			if (string.IsNullOrEmpty(opTextBox.Text))
				mErrorProvider.SetError(opTextBox, Exchanger.Properties.Resources.WrongData);
		}
		private void pTextBox_Validated(object sender, EventArgs e)
		{
			mErrorProvider.SetError(pTextBox, null);
			if (string.IsNullOrEmpty(pTextBox.Text))
				mErrorProvider.SetError(pTextBox, Exchanger.Properties.Resources.WrongData);
		}
		private void rTextBox_Validated(object sender, EventArgs e)
		{
			mErrorProvider.SetError(rTextBox, null);
			// An empty pair passes here because it still matches; the empty-password error comes
			// from pTextBox_Validated instead.
			if (pTextBox.Text != rTextBox.Text)
				mErrorProvider.SetError(rTextBox, Exchanger.Properties.Resources.WrongData);
		}
	}
}
