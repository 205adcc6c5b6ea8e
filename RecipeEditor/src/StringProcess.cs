using System;
using System.IO;

namespace Vallera.AnalyseRPFile
{
	/// <summary>
	/// Strings of the panel's .dat files: a byte count, then UTF-16 chars ended by a zero char and
	/// zero-padded to a multiple of 4 bytes (the layout the designer's compiler writes).
	/// </summary>
	public class StringProcess
	{
		public static void WriteString(BinaryWriter writer,string value)
		{
			if(value == null)
			{
				value = "";
			}
			int bytes = value.Length * 2 + 2;
			if(bytes % 4 != 0)
			{
				bytes += 4 - (bytes % 4);
			}
			writer.Write(bytes);
			foreach(char c in value)
			{
				writer.Write((UInt16)c);
			}
			for(int i = value.Length * 2;i < bytes;i++)
			{
				writer.Write((byte)0);
			}
		}

		public static string ReaderString(BinaryReader reader)
		{
			int bytes = reader.ReadInt32();
			byte[] b = reader.ReadBytes(bytes);
			string s = "";
			for(int i = 0;i + 1 < b.Length;i += 2)
			{
				char c = (char)(b[i] | (b[i + 1] << 8));
				// The first zero char ends the text; the rest is padding.
				if(c == 0)
				{
					break;
				}
				s += c;
			}
			return s;
		}
	}
}
