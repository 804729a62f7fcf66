/*
 * Holds the user's bids in one static array that the whole process shares. Refresh replaces the
 * whole array, and Queries and IsExist read it. Until a Refresh succeeds the array is empty, so
 * IsExist returns false for every id.
 */
using System;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces;
using Exchanger.WebInterfaces;

namespace Exchanger.Accessors
{
	/// <summary>
	/// The user's own bids (I3 or W3, after the login mode).
	/// </summary>
	internal static class MyQueriesAccessor
	{
		/// <summary>
		/// Starts empty rather than null, so Queries and IsExist work before the first Refresh.
		/// </summary>
		private static MyQuery[] _queries = new MyQuery[0];

		public static MyQuery[] Queries
		{
			get { return _queries; }
		}

		public static void Refresh(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
		{
			switch (exchangeSettings.Mode)
			{
				case ExchangeSettings.AuthenticationMode.Classic:
					// The field is assigned only after Send returns; if Send throws, the previous
					// list stays in place.
					_queries = new I3(new Initializer(securitySettings, exchangeSettings)).Send().ToArray();
					break;
				case ExchangeSettings.AuthenticationMode.Light:
					_queries = new W3(exchangeSettings).Send().ToArray();
					break;
				default:
					throw new NotSupportedException("exchangeSettings.Mode == " + exchangeSettings.Mode);
			}
		}

		public static bool IsExist(int id)
		{
			return Array.Exists(_queries, query => query.Id == id);
		}
	}
}
