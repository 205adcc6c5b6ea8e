/*
 * Reads the twelve-byte header at the start of each font in a collection: a 32-bit version, then
 * four 16-bit values, the first of which is the table count.
 */
using System;

namespace Vallera.FontLib
{
	public class TTC_OffsetTable
	{
		public uint Version;
		public int NumberOfTable;
		public int SearchRange;
		public int EntrySelector;
		public int RangeShift;

		public TTC_OffsetTable()
		{
		}

		public void LoadFromFile(BigEndianBinaryReader reader)
		{
			Version = reader.ReadUInt32();
			NumberOfTable = reader.ReadUInt16();
			SearchRange = reader.ReadUInt16();
			EntrySelector = reader.ReadUInt16();
			RangeShift = reader.ReadUInt16();
		}
	}
}
