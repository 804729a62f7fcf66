/*
 * Represents a purse as a currency type plus a number, and converts between that pair and its text
 * form: one type letter followed by twelve digits. Parse and the private string constructor split
 * the text into letter and digits, map the letter through letterToType and check the digit count.
 * ToString reverses this with TypeToLetter and zero-padding. TryParse wraps Parse and turns any
 * failure into null, and equality compares both fields.
 */
using System;
using System.Globalization;

namespace Exchanger.BO
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal struct Purse
    {
        /// <summary>
        /// Exact digit count expected after the type letter; ToString pads to the same width, so
        /// its output parses back whenever the number fits in twelve digits.
        /// </summary>
        private const int NUM_LEN = 12;

        private readonly CType _type;
        public CType Type { get { return _type; } }

        private readonly UInt64 _number;
        public UInt64 Number { get { return _number; } }


        /// <summary>
        /// Rejects null or empty text before indexing into it; the type is read before the number,
        /// so a bad letter surfaces as NotSupportedException even when the digits are also wrong.
        /// </summary>
        private Purse(string purseStr)
        {
            if (string.IsNullOrEmpty(purseStr))
            {
                throw new ArgumentNullException("purseStr");
            }
            _type = getType(purseStr);
            _number = getNumber(purseStr);
        }

        public Purse(CType type, UInt64 number)
        {
            _type = type;
            _number = number;
        }

        public override string ToString()
        {
            var letter = TypeToLetter(_type);
            // For example, WMR with number 42 yields "R000000000042", which Parse maps back to the
            // same pair.
            return letter +
                _number.ToString("000000000000", CultureInfo.InvariantCulture.NumberFormat);
        }

        private static CType getType(string purseStr)
        {
            var letter = purseStr.Substring(0, 1)[0];
            return letterToType(letter);
        }

        private static UInt64 getNumber(string purseStr)
        {
            // Everything after the letter must be exactly twelve characters and parse as an
            // unsigned integer: "Z123456789012" gives 123456789012, while "Z12345" throws.
            var numberStr = purseStr.Substring(1);
            if (NUM_LEN != numberStr.Length)
            {
                throw new ArgumentOutOfRangeException(purseStr);
            }
            return UInt64.Parse(numberStr);
        }

        private static CType letterToType(char letter)
        {
            CType type;
            switch (letter)
            {
                case 'B':
                    type = CType.WMB;
                    break;
                case 'E':
                    type = CType.WME;
                    break;
                case 'G':
                    type = CType.WMG;
                    break;
                case 'Y':
                    type = CType.WMY;
                    break;
                case 'Z':
                    type = CType.WMZ;
                    break;
                case 'R':
                    type = CType.WMR;
                    break;
                case 'U':
                    type = CType.WMU;
                    break;
                default:
                    throw new NotSupportedException("Wrong purse type");
            }
            return type;
        }

        /// <summary>
        /// Inverse of letterToType: both switches cover the same seven types, so any supported type
        /// survives a round trip through text.
        /// </summary>
        public static char TypeToLetter(CType type)
        {
            char letter;
            switch (type)
            {
                case CType.WMZ:
                    letter = 'Z';
                    break;
                case CType.WME:
                    letter = 'E';
                    break;
                case CType.WMY:
                    letter = 'Y';
                    break;
                case CType.WMR:
                    letter = 'R';
                    break;
                case CType.WMU:
                    letter = 'U';
                    break;
                case CType.WMB:
                    letter = 'B';
                    break;
                case CType.WMG:
                    letter = 'G';
                    break;
                default:
                    throw new NotSupportedException("Wrong purse type");
            }
            return letter;
        }

        public static Purse Parse(string value)
        {
            return new Purse(value);
        }

        /// <summary>
        /// Swallows every exception from Parse, whether from empty input, a wrong length, an
        /// unknown letter or bad digits, so callers only see null.
        /// </summary>
        public static Purse? TryParse(string value)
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

        public static bool operator ==(Purse lhs, Purse rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Purse lhs, Purse rhs)
        {
            return !lhs.Equals(rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Purse))
            {
                return false;
            }
            var that = (Purse) obj;
            // Purses are equal only when both the type and the number match.
            return Equals(_type, that._type) &&
                _number == that._number;
        }

        public override int GetHashCode()
        {
            // The number is cast to int before multiplying, which keeps only its low 32 bits;
            // equal purses still get equal hashes.
            return _type.GetHashCode() +
                29 * (int) _number;
        }
    }
}
