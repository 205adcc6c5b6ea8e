using System;

namespace Vallera.FontLib
{
	/// <summary>
	/// Summary description for TableDirectory.
	/// </summary>
	public class TableDirectory
	{
		public string Tag = "";
		public uint CheckSum;		
		public uint Offset;			
		public uint Length;

		/// <summary>
		/// TableData ÁÇ∫Ë¶Å‰ΩøÁî®ÁöÑË°®Ê†º (Font.cs ÊúÉÊ†πÊìö Tag Âà ‰∏¶ÂØ¶‰Ωú)
		/// </summary>
		public BaseTable TableData = null;

		public TableDirectory()
		{
		}

		/// <summary>
		/// Reads one 16-byte directory entry: a 4-byte tag, then checksum, offset and length as
		/// big-endian 32-bit values.
		/// </summary>
		public void LoadFromFile(BigEndianBinaryReader reader)
		{
			// --ËÆÄÂèñ Tag
			char[] strArr = new char[4];
			// Each tag byte becomes one char, so a tag keeps any trailing spaces and must be
			// matched with exactly four characters.
			strArr[0] = (char) reader.ReadByte();
			strArr[1] = (char) reader.ReadByte();
			strArr[2] = (char) reader.ReadByte();
			strArr[3] = (char) reader.ReadByte();
			Tag = new String(strArr);

			// --ËÆÄÂèñ CheckSum
			CheckSum = reader.ReadUInt32();

			// --ËÆÄÂèñ Offset
			Offset = reader.ReadUInt32();

			// --ËÆÄÂèñ Length
			Length = reader.ReadUInt32();
		}

	}
}
