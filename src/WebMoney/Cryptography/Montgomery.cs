/*
 * Computes x^e mod m for multi-word numbers stored as UInt32 arrays with the least significant
 * word first, using Montgomery multiplication so each step reduces without division.
 * MontgomeryExponentiation checks its arguments, handles trivial cases, moves x into Montgomery
 * form, runs square-and-multiply over the bits of e from the top, then multiplies by plain 1 to
 * leave Montgomery form. The UInt16 overloads repack byte inputs into words and split the result
 * into 16-bit halves.
 */
using System;

namespace WebMoney.Cryptography
{
	/// <summary>
	/// Множество функций Монтгомери.
	/// </summary>
    internal static class Montgomery
    {
		private const byte BITS = 32;
		private const UInt32 BIT_MASK = 0x80000000;
		private const int BYTES_IN_UINT = 4;

		/// <summary>
		/// Вычисление обратного по модулю элемента.
		/// </summary>
		/// <param name="value">Соответствующий I-й элемент модуля.</param>
		/// <returns>Нечетное число Z, такое, что: value * Z = -1 mod 2^32.</returns>
		static UInt32 inverse(UInt32 value)
		{
			// Newton steps double the number of correct low bits each time (4, 8, 16, 32) and only
			// converge for odd value.
			UInt32 x = value;
			x = ((x + 2) & 4) << 1; // х-((x + 2) & 4) << 1 = 1 mod 16;
			x += value;
			// теперь 1 mod 16 = value * x * (2 - value*x);
			x *= (2 - (value * x)); // 1 mod 2^8 = value * x * (2 - value*x);
			x *= (2 - (value * x)); // 1 mod 2^16 = value * x * (2 - value*x);
			x *= (2 - (value * x)); // 1 mod 2^32 = value * x * (2 - value*x);
			// Negating gives value * Z = -1 mod 2^32, so adding u * m in montgomeryMultiplication
			// clears the low word.
			return (UInt32)(-x);
		}

		private static UInt32[] montgomeryMultiplication(UInt32[] x, UInt32[] y, UInt32[] m, UInt32 mQ)
		{
			int lengthM = Algebra.Significance(m);
			UInt32[] t = new UInt32[lengthM + 1];

			// Each round adds x[i] * y and u * m, which makes the low word zero, then shifts t
			// down one word by writing to j - 1; after all rounds t = x * y * 2^(-32n) mod m,
			// needing at most one subtraction.
			for (int i = 0; i < lengthM; ++i)
			{
				// Only the low 32 bits matter, so u makes t[0] + x[i] * y[0] + u * m[0] = 0 mod
				// 2^32.
				UInt32 u = (UInt32)((t[0] + (UInt64)x[i] * y[0]) * mQ);

				UInt64 p1 = (UInt64)x[i] * y[0];
				UInt64 p2 = (UInt64)u * m[0];
				UInt64 tmp = (UInt64)t[0] + (UInt32)p1 + (UInt32)p2;
				// The carry can exceed 32 bits: it is two 32-bit high halves plus a carry, and its
				// upper part is added again as c >> BITS.
				UInt64 c = (p1 >> BITS) + (p2 >> BITS) + (tmp >> BITS);

				for (int j = 1; j < lengthM; ++j)
				{
					p1 = (UInt64)x[i] * y[j];
					p2 = (UInt64)u * m[j];
					tmp = (UInt64)t[j] + (UInt32)p1 + (UInt32)p2 + (UInt32)c;
					c = (p1 >> BITS) + (p2 >> BITS) + (tmp >> BITS) + (c >> BITS);
					t[j - 1] = (UInt32)tmp;
				}

				// The final carry is added to the spare top word, and the round's result fills
				// t[lengthM - 1] and t[lengthM].
				c += t[lengthM];
				t[lengthM - 1] = (UInt32)c;
				t[lengthM] = (UInt32)(c >> BITS);
			}

			if (Algebra.Compare(t, m) >= 0)
			{
				Algebra.Sub(ref t, m);
			}
			return t;
		}

		public static UInt16[] MontgomeryExponentiationUInt16(UInt32[] xValue, Byte[] e, Byte[] m)
		{
			// Byte counts are rounded up to whole words; for example, 5 bytes give (5 + 3) / 4 = 2
			// words, with the bytes copied in memory order.
			UInt32[] eFake = new UInt32[(e.Length + BYTES_IN_UINT - 1) / BYTES_IN_UINT];
			UInt32[] mFake = new UInt32[(m.Length + BYTES_IN_UINT - 1) / BYTES_IN_UINT];
			System.Buffer.BlockCopy(e, 0, eFake, 0, e.Length);
			System.Buffer.BlockCopy(m, 0, mFake, 0, m.Length);

			return MontgomeryExponentiationUInt16(xValue, eFake, mFake);
		}

		public static UInt16[] MontgomeryExponentiationUInt16(UInt32[] xValue, UInt32[] e, UInt32[] m)
		{
			UInt32[] uintResult = MontgomeryExponentiation(xValue, e, m);
			UInt16[] result = new UInt16[uintResult.Length * 2];
			System.Buffer.BlockCopy(uintResult, 0, result, 0, uintResult.Length * BYTES_IN_UINT);
			Algebra.Normalize(ref result);
			return result;
		}

		public static UInt32[] MontgomeryExponentiation(UInt32[] xValue, UInt32[] e, UInt32[] m)
		{
			#region проверка входных параметров...
			if (null == xValue)
			{
				throw new ArgumentNullException("xValue");
			}
			if (null == e)
			{
				throw new ArgumentNullException("e");
			}
			if (null == m)
			{
				throw new ArgumentNullException("m");
			}
			if (0 == xValue.Length)
			{
				throw new ArgumentOutOfRangeException("xValue");
			}
			if (0 == e.Length)
			{
				throw new ArgumentOutOfRangeException("e");
			}
			if (0 == m.Length || (1 == m.Length && 0 == m[0]))
			{
				throw new ArgumentOutOfRangeException("m");
			}
			#endregion

			// The shortcuts return 0 for x = 0, 0 for m = 1 and 1 for e = 0; because of this
			// order, 0^0 yields 0.
			if (1 == xValue.Length && 0 == xValue[0])
			{
				uint[] expResult = { 0 };
				return expResult;
			}
			else if (1 == m.Length && 1 == m[0])
			{
				uint[] expResult = { 0 };
				return expResult;
			}
			else if (1 == e.Length && 0 == e[0])
			{
				uint[] expResult = { 1 };
				return expResult;
			}

			UInt32[] x = (UInt32[])xValue.Clone();
			// Pads or truncates x to m's word count so that x[i] exists for every i that
			// montgomeryMultiplication visits.
			Array.Resize(ref x, m.Length);

			UInt32 mQ = inverse(m[0]);

			// a starts as 2^(64 * m.Length), which is R squared for R = 2^(32 * m.Length), reduced
			// mod m; a Montgomery product of x with it gives x * R mod m.
			UInt32[] a = new uint[m.Length * 2 + 1];
			a[a.Length - 1] = 1;
			Algebra.Remainder(ref a, m);

			UInt32[] ma = montgomeryMultiplication(x, a, m, mQ);

			// c starts as R mod m, the Montgomery form of 1.
			UInt32[] c = new uint[m.Length + 1];
			c[c.Length - 1] = 1;
			Algebra.Remainder(ref c, m);

			int significance = Algebra.Significance(e);
			int bitest = significance * BITS;
			int indx = significance - 1;
			UInt32 mask = BIT_MASK;
			// Skips leading zero bits in e's top significant word; for e = 5 (binary 101), bitest
			// ends at 3.
			while ((e[indx] & mask) == 0)
			{
				mask >>= 1;
				bitest--;
			}

			// For e = 5: square then multiply gives x, square gives x^2, then square and multiply
			// give x^5, all in Montgomery form.
			while (0 != bitest)
			{
				c = montgomeryMultiplication(c, c, m, mQ);
				if (0 != (e[indx] & mask))
				{
					c = montgomeryMultiplication(c, ma, m, mQ);
				}
				bitest--;
				mask >>= 1;
				// After bit 0 of a word, processing continues at the top bit of the next lower
				// word.
				if (0 == mask)
				{
					mask = BIT_MASK;
					indx--;
				}
			}
			UInt32[] b = new uint[m.Length];
			b[0] = 1;
			// Multiplying by plain 1 removes the R factor, leaving x^e mod m in ordinary form.
			c = montgomeryMultiplication(c, b, m, mQ);

			Algebra.Normalize(ref c);
			return c;
		}
    }
}
