/*
 * Computes and extracts NMEA sentence checksums as two hex digits, and sets, clears or tests
 * single bits of integers passed by reference.
 */
using System;
using System.Globalization;

namespace _FuncionesRS232
{
	public static class CFuncionesRS232
	{
		public static byte ChecksumNMEAExtract(string Buffer)
		{
			// Reads the two hex digits after the first '*': "...*4F" gives 0x4F. A missing star,
			// fewer than two digits or non-hex text all return 0.
			string[] array = Buffer.Split(new char[]
			{
				'*'
			});
			bool flag = array.Length > 1;
			byte result;
			if (flag)
			{
				if (array[1].Length < 2 || !byte.TryParse(array[1].Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result))
				{
					result = 0;
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public static string ChecksumNMEAGenerar(string Buffer)
		{
			// The XOR starts at index 1, skipping the leading sentence character, and stops at '*'
			// or the end: "$AB*" gives 0x41 ^ 0x42 = "03". Buffers of length one or less return
			// "ERR".
			int num = 1;
			string text = "ERR";
			bool flag = Buffer.Length > 1;
			if (flag)
			{
				byte b = 0;
				while (num < Buffer.Length && Buffer[num] != '*')
				{
					b = (byte)(b ^ Buffer[num]);
					num++;
				}
				num++;
				text = string.Format("{0:X2}", b);
			}
			return text;
		}

		public static bool IsBitSet(int Entero, int Pos)
		{
			return (Entero & 1 << Pos) != 0;
		}

		public static void BitClear(ref int Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero &= ~num;
		}

		public static void BitClear(ref ushort Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero = (ushort)((int)Entero & ~num);
		}

		public static void BitClear(ref byte Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero = (byte)((int)Entero & ~num);
		}

		public static void BitSet(ref int Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero |= num;
		}

		public static void BitSet(ref ushort Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero = (ushort)((int)Entero | num);
		}

		public static void BitSet(ref byte Entero, int Pos)
		{
			int num = 1 << Pos;
			Entero = (byte)((int)Entero | num);
		}
	}
}
