using System;
using System.Reflection;
using System.Windows.Forms;
using Exchanger.Global;

namespace Exchanger
{
	/// <summary>
	/// The program's name and version, from its assembly, and the owner WMID.
	/// </summary>
	partial class AboutForm : Form
	{
		public AboutForm(ExchangeSettings exchangeSettings)
		{
			InitializeComponent();
			AssemblyName assemblyName = typeof(AboutForm).Assembly.GetName();
			nameLabel.Text = assemblyName.Name + " " + assemblyName.Version;
			wmIdValueLabel.Text = exchangeSettings.OwnerWmId.ToString();
		}
	}
}
