/*
 * Stores a frame's monitor and notify settings, each with a tag Guid, plus a clear flag, and
 * writes or reads them as a versioned binary record.
 */
using System;
using System.IO;


namespace Vallera.DalmeRio
{
	/// <summary>
	/// FrameStructure 的摘要描述。
	/// </summary>
	public class FrameStructure
	{
		public bool				Enable_Monitor = false;
		public System.Guid		ReadTag=System.Guid.Empty;
		public bool				Enable_Notify = false;
		public System.Guid		WriteTag=System.Guid.Empty;
		public bool				ClearFlag = true;
		public void SaveToStream(System.IO.BinaryWriter writer)
		{
			writer.Write(2001);
			writer.Write(Enable_Monitor);
			// The Guids are stored as strings and rebuilt with new Guid(string) on load.
			writer.Write(ReadTag.ToString());
			writer.Write(Enable_Notify);
			writer.Write(WriteTag.ToString());
			writer.Write(ClearFlag);

		}
		public void LoadFromStream(System.IO.BinaryReader reader)
		{
			int nVersion	= reader.ReadInt32();
			Enable_Monitor	= reader.ReadBoolean();
			ReadTag			= new Guid( reader.ReadString() );
			Enable_Notify	= reader.ReadBoolean();
			WriteTag		= new Guid( reader.ReadString() );
			// ClearFlag exists only from version 2001. For an older record, for example version
			// 2000, it is not read and keeps its current value, which starts as true.
			if ( nVersion >= 2001 )
				ClearFlag = reader.ReadBoolean();
		}
	}
}
