/*
 * Writes and reads length-prefixed UTF-16 strings whose byte size is padded to a multiple of 4.
 * ReadString reverses WriteString and stops at the first zero character.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// 文字串的處理，以4位元對齊
	/// </summary>
	class StringProcess
	{
		public static void WriteString(BinaryWriter w,string value)
		{
			// For "ab" NumOfBytes gives 4+2=6, which rounds up to 8, so 8 is written, then 4
			// character bytes, then 4 zero bytes.
			int	size = NumOfBytes( value );
			
			w.Write( size );

			for( int i = 0; i < value.Length; i ++ )
			{
				char[]	c = value.ToCharArray(i, 1);
				// BinaryWriter writes the UInt16 little-endian, low byte first, which ReadString
				// relies on.
				w.Write( System.Convert.ToUInt16(c[0]) );
			}
			
			// 不足補空白
			for( int i = value.Length*2; i< size; i++ )
				w.Write( (byte) 0 );
		}

		public static int NumOfBytes(string s)
		{
			// 字串元素 + 結尾
			int	size = (s.Length * 2) + 2;
			// For "abc" the size is 6+2=8, which is already aligned, so it is returned unchanged.
			if (size % 4 != 0)
				size += (4 - (size % 4));
			return (size);
		}

		public static string ReadString(BinaryReader r)
		{
			int	size = r.ReadInt32();
			byte[]	bytes = r.ReadBytes(size);
			string str = "";

			// Rebuilds each character from a low and high byte pair, so the size must be even.
			for (int i = 0; i < size; i+=2)
			{
				char c = System.Convert.ToChar(bytes[i]);
				c = (char)((int)c | System.Convert.ToChar( bytes[i+1] << 8 ));
				if(c==0) break;
				str += c;
			}

			return str;
		}
	}
}
