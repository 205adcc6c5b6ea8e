/*
 * Reads a collection file's header: it checks the four signature bytes, then reads the version,
 * the font count and one absolute offset per font. Version 2 headers carry three more fields.
 */
using System;

namespace Vallera.FontLib
{
	public class TTC_Header
	{
		public uint Version;
		public uint NumberOfFonts;
		public uint[] FontOffsetTable;
		
		private uint DsigTag;
		private uint DsigLength;
		private uint DsigOffset;
		
		public TTC_Header()
		{
		}

		/// <summary>
		/// Parse 
		/// </summary>
		public bool LoadFromFile(BigEndianBinaryReader reader)
		{
			byte[] fileID = reader.ReadBytes(4);
			if( fileID[0] != 0x74 || 
				fileID[1] != 0x74 || 
				fileID[2] != 0x63 ||
				fileID[3] != 0x66 )
			{
				// On a mismatch the fields stay unset, so NumberOfFonts stays 0 and a caller
				// looping over it reads no fonts.
				return false;
			}

			// ---ÂèñÁî® version
			Version = reader.ReadUInt32();

			// ---ÂèñÁî® NumFonts
			NumberOfFonts = reader.ReadUInt32();

			// ---ÂèñÁî® OffsetTable array
			FontOffsetTable = new uint[NumberOfFonts];
			for(int i = 0; i < NumberOfFonts; i++)
			{
				FontOffsetTable[i] = reader.ReadUInt32();
			}
			
			// version 2 of the TTC file.
			if( Version == 0x00020000 )
			{
				DsigTag = reader.ReadUInt32();
				DsigLength = reader.ReadUInt32();
				DsigOffset = reader.ReadUInt32();
			}

			return true;
		}
	}
}
