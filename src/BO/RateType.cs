using System;

namespace Exchanger.BO
{
    [System.Diagnostics.DebuggerNonUserCode]
    struct RateType
    {
        /// <summary>
        /// cast from decimal to RateType
        /// </summary>
        /// <param name="value"></param>
        public static explicit operator RateType(decimal value) { return new RateType(value); }

        public static implicit operator decimal(RateType value) { return value._value; }

        /// <summary>
        /// Dividing by a zero rate throws DivideByZeroException.
        /// </summary>
        public static RateType operator /(RateType lhs, RateType rhs) { return (RateType)(lhs._value / rhs._value); }

        public static RateType operator *(RateType lhs, RateType rhs) { return (RateType)(lhs._value * rhs._value); }

        public RateType Inverse
        {
            get
            {
                // Throws DivideByZeroException for a zero rate; e.g. 4 gives 0.25.
                return new RateType(1m / this._value);
            }
        }

        const string SEP = ",", ALT_SEP = ".";

        readonly decimal _value;

        RateType(decimal value)
        {
            _value = value;
        }

        public override string ToString()
        {
          System.Globalization.NumberFormatInfo format =
              new System.Globalization.NumberFormatInfo()
              {
                  NumberDecimalSeparator = SEP
              };

          // At most four decimals are shown, rounded, e.g. 1.23456 gives "1,2346" and 2 gives "2".
          return _value.ToString("0.####", format);
        }

        /// <summary>
        /// Converts the specified string representation to an decimal-number.
        /// </summary>
        /// <param name="value">The string representation.</param>
        /// <returns>A rate type from the value string.</returns>
        public static RateType Parse(string value)
        {
            if (String.IsNullOrEmpty(value)) { throw new ArgumentNullException("value"); }

            // Both "1.5" and "1,5" parse to 1.5; with the group separator also being ",", a string
            // such as "1.234,5" becomes "1,234,5" and fails to parse.
            value = value.Replace(ALT_SEP, SEP);

            System.Globalization.NumberFormatInfo format =
              new System.Globalization.NumberFormatInfo()
              {
                NumberDecimalSeparator = SEP
              };

            Decimal parsedValue = Decimal.Parse(value, System.Globalization.NumberStyles.Number, format);

            return new RateType(parsedValue);
        }

        /// <summary>
        /// Converts the specified string representation to an decimal-number.
        /// </summary>
        /// <param name="value">The string representation.</param>
        /// <returns>A rate type from the value string or null.</returns>
        public static RateType? TryParse(string value)
        {
            try
            {
                // Any failure, null, empty, malformed or overflowing input alike, yields null.
                return Parse(value);
            }
            catch (Exception) { return null; }
        }
    }
}
