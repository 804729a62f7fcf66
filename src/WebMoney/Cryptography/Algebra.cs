using System;

namespace WebMoney.Cryptography
{
	/// <summary>
	/// Arithmetic on multi-word numbers, least significant word first (index 0).
	/// </summary>
	internal static class Algebra
	{
		private const int BITS = 32;

		/// <summary>
		/// The number of significant words: the index of the highest non-zero word plus one, 0 for
		/// zero. For example, { 5, 7, 0 } gives 2.
		/// </summary>
		public static int Significance<T>(T[] value) where T : struct, IEquatable<T>
		{
			int length = value.Length;
			while (length > 0 && value[length - 1].Equals(default(T)))
			{
				length--;
			}
			return length;
		}

		/// <summary>
		/// Compares the values, whatever the array lengths: -1, 0 or 1 as x is below, equal to or
		/// above y.
		/// </summary>
		public static int Compare(UInt32[] x, UInt32[] y)
		{
			int lengthX = Significance(x);
			int lengthY = Significance(y);
			if (lengthX != lengthY)
			{
				return lengthX < lengthY ? -1 : 1;
			}
			for (int i = lengthX - 1; i >= 0; --i)
			{
				if (x[i] != y[i])
				{
					return x[i] < y[i] ? -1 : 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// x = x - y, for x not below y. x keeps its length (it grows to y's length when shorter),
		/// so Montgomery can go on reading its words.
		/// </summary>
		public static void Sub(ref UInt32[] x, UInt32[] y)
		{
			int lengthY = Significance(y);
			if (x.Length < lengthY)
			{
				Array.Resize(ref x, lengthY);
			}
			Int64 borrow = 0;
			for (int i = 0; i < x.Length && (i < lengthY || 0 != borrow); ++i)
			{
				Int64 difference = (Int64)x[i] - (i < lengthY ? y[i] : 0) - borrow;
				borrow = difference < 0 ? 1 : 0;
				x[i] = (UInt32)difference;
			}
		}

		/// <summary>
		/// Drops the zero words above the highest significant one; zero keeps one word.
		/// </summary>
		public static void Normalize<T>(ref T[] value) where T : struct, IEquatable<T>
		{
			Array.Resize(ref value, Math.Max(1, Significance(value)));
		}

		/// <summary>
		/// x = x mod m, by shifting x's bits in one at a time from the top. The result has m.Length
		/// words, enough for any remainder and for Montgomery's reads up to m's significant length.
		/// </summary>
		public static void Remainder(ref UInt32[] x, UInt32[] m)
		{
			UInt32[] r = new UInt32[m.Length + 1];
			for (int bit = Significance(x) * BITS - 1; bit >= 0; --bit)
			{
				// r = 2r + the next bit of x; r stays below 2m, so one subtraction is enough.
				UInt32 carry = (x[bit / BITS] >> (bit % BITS)) & 1;
				for (int i = 0; i < r.Length; ++i)
				{
					UInt32 next = r[i] >> (BITS - 1);
					r[i] = (r[i] << 1) | carry;
					carry = next;
				}
				if (Compare(r, m) >= 0)
				{
					Sub(ref r, m);
				}
			}
			Array.Resize(ref r, m.Length);
			x = r;
		}
	}
}
