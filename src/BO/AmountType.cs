/*
 * Holds a money amount as a decimal rounded to two places, written with a comma decimal separator
 * and read with either a comma or a dot. Values enter only through the explicit cast or Parse,
 * both of which round, and leave through the implicit cast to decimal.
 */
using System;
using System.Globalization;
namespace Exchanger.BO;

[System.Diagnostics.DebuggerNonUserCode]
struct AmountType
{
    public static explicit operator AmountType(decimal value)
    {
        return new AmountType(value);
    }

    public static implicit operator decimal(AmountType value)
    {
        return value._value;
    }

    /// <summary>
    /// The quotient is the raw decimal and is not rounded to two places again.
    /// </summary>
    public static decimal operator /(AmountType lhs, AmountType rhs)
    {
        return lhs._value / rhs._value;
    }

    public static decimal operator *(AmountType lhs, AmountType rhs)
    {
        return lhs._value * rhs._value;
    }

    private AmountType(decimal value)
    {
        // Math.Round uses to-even midpoints by default, so 1.005 becomes 1.00 and 1.015 becomes
        // 1.02.
        _value = Math.Round(value, 2);
    }

    public override string ToString()
    {
        NumberFormatInfo format = new NumberFormatInfo() { NumberDecimalSeparator = SEP };

        return _value.ToString("0.##", format);
    }

    public static AmountType Parse(string value)
    {
        if (string.IsNullOrEmpty(value))
            throw new ArgumentNullException("value");

        // Dots become commas first, so "12.5" and "12,5" both parse to 12.50.
        value = value.Replace(ALT_SEP, SEP);

        NumberFormatInfo format = new NumberFormatInfo() { NumberDecimalSeparator = SEP };
        decimal result = decimal.Parse(value, NumberStyles.Number, format);

        return new AmountType(result);
    }

    /// <summary>
    /// Any failure gives null instead of an exception, including null or empty input.
    /// </summary>
    public static AmountType? TryParse(string value)
    {
        try
        {
            return Parse(value);
        }
        catch (Exception)
        {
            return null;
        }
    }

    private readonly decimal _value;
    private const string SEP = ",";
    private const string ALT_SEP = ".";
}
