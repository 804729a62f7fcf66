/*
 * Parses a WMID of at most twelve digits into an unsigned integer. ToString prints it back padded
 * with zeros to twelve digits, so leading zeros survive a round trip.
 */
using System;
using System.Globalization;

namespace Exchanger.BO
{
    /// <summary>
    /// WebMoney identifier: 12 digits. ToString pads back to 12 digits, as Purse does.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    internal struct WmId
    {
        private readonly UInt64 _value;

        private WmId(UInt64 value)
        {
            _value = value;
        }

        public static WmId Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            // Length is checked before parsing. NumberStyles.None rejects signs, spaces and
            // separators, so "00012" parses to 12 and prints as "000000000012".
            if (12 < value.Length)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            return new WmId(UInt64.Parse(value, NumberStyles.None, CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return _value.ToString("000000000000", CultureInfo.InvariantCulture.NumberFormat);
        }
    }
}
