using System;
using System.Collections.Generic;
using Exchanger.BO;
using Exchanger.Interfaces;

namespace Exchanger.Accessors
{
	/// <summary>
	/// The exchange directions (I1), kept for all callers.
	/// </summary>
	internal static class ExchTypesAccessor
	{
		private static readonly object point = new object();
		private static List<ExchType> _exchTypes = new List<ExchType>();

		public static void Refresh()
		{
			List<ExchType> exchTypes = new I1().Send();
			lock (point)
			{
				_exchTypes = exchTypes;
			}
		}

		public static ExchType? Get(CType send, CType receive)
		{
			lock (point)
			{
				foreach (ExchType exchType in _exchTypes)
				{
					if (exchType.SType == send && exchType.RType == receive)
					{
						return exchType;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Takes currency names such as "WMZ"; an unknown name gives null.
		/// </summary>
		public static ExchType? Get(string send, string receive)
		{
			CType s, r;
			if (!Enum.TryParse(send, out s) || !Enum.TryParse(receive, out r))
			{
				return null;
			}
			return Get(s, r);
		}
	}
}
