using System;
using System.Security;
using System.Windows.Forms;

namespace Exchanger
{
	partial class InputPasswordForm : Form
	{
		public SecureString Password { get { throw new NotImplementedException(); } }
	}
}
