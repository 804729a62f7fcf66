/*
 * Dialog that asks for a new password twice. Once both entries match and are not empty, it exposes
 * the password as a read-only SecureString through Password, which stays null until then. Text
 * changes revalidate all enabled children so the error icons follow the input. Pressing Enter in
 * the first box moves focus to the second, and Enter in the second runs the same OK logic as the
 * button.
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
	partial class SetPasswordForm : Form
	{
		#region Члены

		//Конструкторы
		public SetPasswordForm()
		{
			InitializeComponent();
		}
		//Поля
		SecureString _password;
		//Свойства
		public System.Security.SecureString Password { get { return _password; } }
		#endregion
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
			// Checking only the first box for emptiness is enough, because equality then rules out
			// an empty second box.
			if (!string.IsNullOrEmpty(pTextBox.Text) && (pTextBox.Text == rTextBox.Text))
			{
				_password = new SecureString();
				foreach (char cPassword in pTextBox.Text)
					_password.AppendChar(cPassword);
				_password.MakeReadOnly();
				DialogResult = DialogResult.OK;
			}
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
			if (pTextBox.Text != rTextBox.Text)
				mErrorProvider.SetError(rTextBox, Exchanger.Properties.Resources.WrongData);
		}
		private void pTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (Keys.Return == e.KeyData)
				rTextBox.Focus();
		}
		private void rTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Passing null event arguments works because okButton_Click reads neither of its
			// parameters.
			if (Keys.Return == e.KeyData)
				okButton_Click(this, null);
		}
	}
}
