/*
 * Wraps a DateTime, converts implicitly to and from DateTime, and formats it as "dd.MM.yyyy
 * H:mm:ss". Parse reads that format, moves the value by fixed hour offsets and converts it to
 * local time. Subtraction counts calendar months only.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Exchanger.BO
{
	[DebuggerNonUserCode]
	internal struct WmDateTime
	{
		private const string TEMPL = "dd.MM.yyyy H:mm:ss";

		private DateTime _dateTime;

		public static implicit operator WmDateTime(DateTime value)
		{
			return new WmDateTime(value);
		}

		public static implicit operator DateTime(WmDateTime value)
		{
			return value._dateTime;
		}

		/// <summary>
		/// Days and times are ignored. March of one year minus December of the year before gives
		/// (12+3) - 12 = 3, and a negative result means lhs is earlier.
		/// </summary>
		public static int operator -(WmDateTime lhs, WmDateTime rhs)
		{
			int monthsLhs = lhs._dateTime.Year * 12 + lhs._dateTime.Month;
			int monthsRhs = rhs._dateTime.Year * 12 + rhs._dateTime.Month;
			return monthsLhs - monthsRhs;
		}

		#region CTOR

		private WmDateTime(DateTime dateTime)
		{
			this._dateTime = dateTime;
		}

		private WmDateTime(string value)
		{
			// The window runs from the Sunday on or before April 1 at 02:00 to the Sunday on or
			// before November 1 at 03:00, both in the current year rather than the parsed value's
			// year.
			DateTime dtApril1 = new DateTime(DateTime.Now.Year, 4, 1);
			int april1DayOfWeek = (int)dtApril1.DayOfWeek;
			DateTime summerStartDay = dtApril1.AddDays(-april1DayOfWeek);
			DateTime summerStart = summerStartDay.AddHours(2);

			DateTime dtNov1 = new DateTime(DateTime.Now.Year, 11, 1);
			int nov1DayOfWeek = (int)dtNov1.DayOfWeek;
			DateTime summerEndDay = dtNov1.AddDays(-nov1DayOfWeek);
			DateTime summerEnd = summerEndDay.AddHours(3);

			// ParseExact yields an Unspecified kind, and ToLocalTime below treats such a value as
			// UTC, so the 3-hour shift, plus 1 more inside the window, produces the UTC reading.
			DateTime msc = DateTime.ParseExact(value, TEMPL, CultureInfo.InvariantCulture.DateTimeFormat).AddHours(-3);

			if (msc.CompareTo(summerStart) > 0 && msc.CompareTo(summerEnd) < 0)
			{
				msc = msc.AddHours(-1);
			}

			this._dateTime = msc.ToLocalTime();
		}

		#endregion

		#region Interface

		/// <summary>
		/// Both null and empty input throw ArgumentNullException. A string in any other format
		/// throws FormatException from ParseExact.
		/// </summary>
		public static WmDateTime Parse(string value)
		{
			if (String.IsNullOrEmpty(value))
			{
				throw new ArgumentNullException("value");
			}

			return new WmDateTime(value);
		}

		#endregion

		public override string ToString()
		{
			return _dateTime.ToString(TEMPL, CultureInfo.InvariantCulture);
		}
	}
}
