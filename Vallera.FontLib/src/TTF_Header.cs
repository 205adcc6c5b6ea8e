using System;

namespace Vallera.FontLib
{
	public class TTF_Header
	{
		public uint Version;
		public uint NumberOfTables;
		public uint SearchRange;
		public uint EntrySelector;
		public uint RangeShift;

		public TTF_Header()
		{
		}

		/// <summary>
		/// Parse
		/// </summary>
		/// <param name="reader">BigEndianBinaryReader</param>
		public bool LoadFromFile(BigEndianBinaryReader reader)
		{
			// ---ÂèñÁî® Version
			Version = reader.ReadUInt32();

			// ---ÂèñÁî® NumberOfTables
			NumberOfTables = reader.ReadUInt16();

			// ---ÂèñÁî® SearchRange
			SearchRange = reader.ReadUInt16();
			
			// ---ÂèñÁî® EntrySelector
			EntrySelector = reader.ReadUInt16();

			// ---ÂèñÁî® RangeShift
			RangeShift = reader.ReadUInt16();
			
			return true;
		}

	}
}
