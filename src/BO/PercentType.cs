/*
 * Holds a decimal percent. Parsing accepts a comma or a dot as the decimal separator, and ToString
 * always prints a comma.
 */
using System;
using System.Globalization;

namespace Exchanger.BO
{
    /// <summary>
    /// Percent value, shown and parsed as RateType is: "0,5" and "0.5" give the same value.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    struct PercentType
    {
        const string SEP = ",", ALT_SEP = ".";

        readonly decimal _value;

        PercentType(decimal value)
        {
            _value = value;
        }

        public override string ToString()
        {
            NumberFormatInfo format = new NumberFormatInfo() { NumberDecimalSeparator = SEP };
            // "0.##" keeps at most two decimals and drops trailing zeros: 0.5 prints as "0,5" and
            // 2.00 prints as "2".
            return _value.ToString("0.##", format);
        }

        public static PercentType Parse(string value)
        {
            // An empty string also throws ArgumentNullException rather than FormatException.
            if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException("value"); }

            // Dots become commas first, so "1.5" and "1,5" both parse to 1.5.
            value = value.Replace(ALT_SEP, SEP);
            NumberFormatInfo format = new NumberFormatInfo() { NumberDecimalSeparator = SEP };
            return new PercentType(Decimal.Parse(value, NumberStyles.Number, format));
        }
    }
}
