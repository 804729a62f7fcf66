/*
 * Builds the signature string for interface requests, using the owner identifier taken from the
 * settings. GetSign joins the ToString of each argument in order, with no separator. It then signs
 * the text with a token signer when UseToken is set, and with KeySafe and the key holder
 * otherwise.
 */
using System.Diagnostics;
using System.Text;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces.Base;
using Exchanger.Security;

namespace Exchanger.Accessors
{
	[DebuggerNonUserCode]
	internal sealed class Initializer : I.IInitializer
	{
		/// <summary>
		/// Static, so one lock is shared by every Initializer instance and KeySafe signing runs one
		/// call at a time across the process.
		/// </summary>
		private static readonly object point = new object();

		private readonly WmId _id;
		private readonly SettingsKeyHolder _securitySettings;

		private ExchangeSettings _exchangeSettings;

		internal override WmId Id
		{
			get
			{
				return _id;
			}
		}

		internal Initializer(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;

			_id = exchangeSettings.OwnerWmId;
		}

		/// <summary>
		/// A null argument throws NullReferenceException at arg.ToString(). Passing ("ab", 12)
		/// signs the text "ab12", as does ("a", "b12").
		/// </summary>
		internal override string GetSign(params object[] args)
		{
			StringBuilder text = new StringBuilder();
			foreach (object arg in args)
			{
				text.Append(arg.ToString());
			}

			if (_exchangeSettings.UseToken)
			{
				return new TokenSigner(_exchangeSettings.OwnerWmId.ToString()).Sign(text.ToString());
			}
			else
			{
				lock (point)
				{
					return KeySafe.SignString(text.ToString(), _securitySettings);
				}
			}
		}
	}
}
