/*
 * Encrypts and decrypts byte arrays with the XXTEA block cipher over 32-bit words. The byte
 * methods pack input into little-endian words, run the word cipher in place on that array, and
 * unpack the result. Encryption appends a word holding the original byte length, and decryption
 * reads that word back to drop the padding bytes. Keys are packed the same way and zero-padded to
 * four words; key words beyond four are never indexed.
 */
using System;

namespace CommonLib
{
	/// <summary>
	/// XXTEA 的摘要说明。
	/// </summary>
	public class XXTEA
	{
		/// <summary>
		/// A public static key shared by every user of the class; it is read-only, so no caller
		/// can change it for the others.
		/// </summary>
		public static readonly string sKey = "1234567890abcdef";

		private XXTEA()
		{
		}

		public static byte[] Encrypt(byte[] Data, byte[] Key)
		{
			// Empty input is returned as is, without a length word, so it also decrypts to itself.
			if (Data.Length == 0) return Data;
			return ToByteArray(Encrypt(ToUInt32Array(Data, true), ToUInt32Array(Key, false)), false);
		}

		public static byte[] Decrypt(byte[] Data, byte[] Key)
		{
			if (Data.Length == 0) return Data;
			return ToByteArray(Decrypt(ToUInt32Array(Data, false), ToUInt32Array(Key, false)), true);
		}

		public static UInt32[] Encrypt(UInt32[] v, UInt32[] k)
		{
			int n = v.Length - 1;

			// Arrays of fewer than two words come back unchanged. The byte path never hits this
			// for non-empty data, because the length word is always added.
			if (n < 1) return v;
			if (k.Length < 4)
			{
				UInt32[] Key = new UInt32[4];

				k.CopyTo(Key, 0);
				k = Key;
			}
			UInt32 z = v[n], y = v[0], delta = 0x9E3779B9, sum = 0, e;
			int p, q;
			// The round count shrinks as data grows: three words give 6 + 52/3 = 23 rounds, while
			// two words give 32.
			for (q = 6 + 52 / (n + 1); q-- > 0; )
			{
				sum += delta;
				e = sum >> 2 & 3;
				for (p = 0; p < n; p ++)
				{
					y = v[p + 1];
					z = v[p] += (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
				}
				y = v[0];
				// After the inner loop p equals n, so the last word's key index uses n & 3.
				z = v[n] += (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
			}
			return v;
		}

		public static UInt32[] Decrypt(UInt32[] v, UInt32[] k)
		{
			int n = v.Length - 1;

			if (n < 1) return v;
			if (k.Length < 4)
			{
				UInt32[] Key = new UInt32[4];

				k.CopyTo(Key, 0);
				k = Key;
			}
			// sum starts at rounds times delta, wrapping in unsigned arithmetic. Each pass
			// subtracts delta, so the loop runs exactly as many passes as encryption did.
			UInt32 z = v[n], y = v[0], delta = 0x9E3779B9, sum = (UInt32)(6 + 52 / (n + 1)) * delta, e;
			int p, q;
			while (sum != 0)
			{
				e = sum >> 2 & 3;
				for (p = n; p > 0; p--)
				{
					z = v[p - 1];
					y = v[p] -= (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
				}
				z = v[n];
				y = v[0] -= (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
				sum -= delta;
			}
			return v;
		}

		private static UInt32[] ToUInt32Array(byte[] Data, Boolean IncludeLength)
		{
			// The word count is the byte count divided by 4, rounded up: 5 bytes give 2 words,
			// plus a third word holding 5 when IncludeLength is set. Byte i lands in word i/4 at
			// bit offset 8×(i%4), so bytes 01 02 03 04 05 become 0x04030201 and 0x00000005.
			int n = ((Data.Length & 3) == 0) ? (Data.Length >> 2) : ((Data.Length >> 2) + 1);
			UInt32[] Result;

			if (IncludeLength)
			{
				Result = new UInt32[n + 1];
				Result[n] = (UInt32)Data.Length;
			}
			else
				Result = new UInt32[n];
			n = Data.Length;
			for (int i = 0; i < n; i++)
				Result[i >> 2] |= (UInt32)Data[i] << ((i & 3) << 3);
			return Result;
		}

		private static byte[] ToByteArray(UInt32[] Data, Boolean IncludeLength)
		{
			int n = Data.Length << 2;

			if (IncludeLength)
			{
				// The stored length may be at most the total byte size; a larger value throws
				// XXTEAException. A stored value above int.MaxValue turns negative in this cast,
				// so the array allocation below throws instead.
				int m = (int)Data[Data.Length - 1];
				if (m > n)
					throw new XXTEAException("XXTEA Decrypt Error: Wrong input data.");
				n = m;
			}
			byte[] Result = new byte[n];
			for (int i = 0; i < n; i++)
				Result[i] = (byte)(Data[i >> 2] >> ((i & 3) << 3));
			return Result;
		}
	}
}
