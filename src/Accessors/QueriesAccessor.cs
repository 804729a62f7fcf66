using System.Collections.Generic;
using Exchanger.BO;
using Exchanger.Interfaces;

namespace Exchanger.Accessors
{
	/// <summary>
	/// The last list of bids (I2) of each direction.
	/// </summary>
	internal static class QueriesAccessor
	{
		private static readonly Dictionary<int, Query[]> _queries = new Dictionary<int, Query[]>();

		public static void Refresh(int exchtype)
		{
			Query[] queries = new I2().Send(exchtype).ToArray();
			lock (_queries)
			{
				_queries[exchtype] = queries;
			}
		}

		/// <summary>
		/// Null before the direction's first Refresh.
		/// </summary>
		public static Query[] GetQueries(int exchtype)
		{
			lock (_queries)
			{
				Query[] queries;
				return _queries.TryGetValue(exchtype, out queries) ? queries : null;
			}
		}
	}
}
