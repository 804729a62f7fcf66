using System;
using System.Windows.Forms;

namespace Exchanger
{
	partial class HistoryForm : Form
	{
		public HistoryForm() { throw new NotImplementedException(); }
	}
}
