/*
 * Replaces BinaryReader's little-endian integer reads with big-endian ones for the font parsers;
 * all other Read methods keep the base behaviour.
 */
using System.IO;

namespace Vallera.FontLib
{
	public class BigEndianBinaryReader : BinaryReader
	{
		public BigEndianBinaryReader(System.IO.Stream stream) : base(stream)
		{
		}

		public override short ReadInt16()
		{
			byte[] bytes = base.ReadBytes(2);

			// The first byte is the high byte, so 0x01 0x02 gives 258, and 0xFF 0xFE gives -2
			// after the short cast.
			return (short) ((bytes[0] << 8) | (bytes[1]));
		}

		public override ushort ReadUInt16()
		{
			byte[] bytes = base.ReadBytes(2);

			return (ushort) ((bytes[0] << 8) | (bytes[1]));				
		}
	
		public override uint ReadUInt32()
		{
			byte[] bytes = base.ReadBytes(4);

			return (uint) ((bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) |  (bytes[3]));		
		}

		public override int ReadInt32()
		{
			byte[] bytes = ReadBytes(4);

			return (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | (bytes[3]);
		}
	}
}
