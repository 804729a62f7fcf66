/*
 * Immutable exchange direction made of a numeric id and a send and receive CType. It can be built
 * directly or from an XML row, reading its "exchtype" and "Direct" attributes. ToString prints the
 * two sides joined by an arrow.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

namespace Exchanger.BO
{
	[DebuggerNonUserCode]
	internal struct ExchType
	{
		private readonly CType _sType;
		private readonly CType _rType;
		private readonly int _id;

		public int Id
		{
			get
			{
				return _id;
			}
		}

		public CType SType
		{
			get
			{
				return _sType;
			}
		}

		public CType RType
		{
			get
			{
				return _rType;
			}
		}

		public ExchType(int id, CType sType, CType rType)
		{
			_id = id;
			_sType = sType;
			_rType = rType;
		}

		/// <summary>
		/// A missing attribute gives null from the attribute indexer, so .Value throws
		/// NullReferenceException. The id is parsed with invariant number rules.
		/// </summary>
		public ExchType(XmlNode node)
		{
			if (null == node)
			{
				throw new ArgumentNullException("node");
			}

			this._id = Int32.Parse(node.Attributes["exchtype"].Value, CultureInfo.InvariantCulture.NumberFormat);

			string[] sides;
			// RemoveEmptyEntries drops empty pieces, so a missing side leaves fewer than two and
			// sides[1] throws IndexOutOfRangeException.
			sides = node.Attributes["Direct"].Value.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);

			string send = sides[0];
			string receive = sides[1];

			// Each side must be the exact name of a CType member, or Enum.Parse throws
			// ArgumentException. For example, "X - Y" splits into "X" and "Y".
			this._sType = (CType)Enum.Parse(typeof(CType), send);
			this._rType = (CType)Enum.Parse(typeof(CType), receive);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0} => {1}", _sType, _rType);
		}
	}
}
