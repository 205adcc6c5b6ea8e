/*
 * Encodes strings as an int byte count followed by 16-bit little-endian code units, padded with
 * zero bytes. ReadString reverses this and stops at the first zero character.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	internal class StringProcess
	{
		public static void WriteString(BinaryWriter w, string value)
		{
			if (value == null)
			{
				value = "";
			}

			int bytes = NumOfBytes(value);
			w.Write(bytes);
			for (int i=0; i < value.Length; i++)
			{
				char[] c = value.ToCharArray(i, 1);
				w.Write(Convert.ToUInt16(c[0]));
			}
			for (int i=value.Length*2; i < bytes; i++)
			{
				w.Write((byte)0);
			}
		}

		public static int NumOfBytes(string s)
		{
			if (s == null)
			{
				s = "";
			}

			// 每一個字元陣列Unicode都必須分配兩個位元
			// 所以所占總位元組數也需乘二
			int bytes = s.Length * 2 + 2;

			if (bytes % 4 != 0)// 檢查寫入寫入的資料byte數是否為4的倍數
				bytes += 4 - (bytes % 4);

			return bytes;
		}

		public static string ReadString(BinaryReader r)
		{
			int bytes = r.ReadInt32();
			byte[] b = r.ReadBytes(bytes);
			string s = "";

			for (int i = 0; i < bytes; i += 2)
			{
				// Joins the low and high bytes of each code unit.
				char c = Convert.ToChar(b[i]);
				c |= Convert.ToChar(b[i + 1] << 8);

				if (c == 0)
				{
					break;
				}
				s += c;
			}
			
			return s;
		}
	}
}
