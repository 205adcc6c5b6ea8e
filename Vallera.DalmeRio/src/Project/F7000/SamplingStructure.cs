/*
 * Holds the settings of one data-sampling table as public fields and persists them in a fixed
 * order. SaveToStream writes a version number and then each field, with GUIDs as text, and
 * LoadFromStream reads the same order back. AssignTo and Clone copy every field.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// One data-sampling table: the tag it reads, how many records it keeps, how it is triggered
	/// and its control and notify flags.
	/// </summary>
	[Serializable]
	public class SamplingStructure
	{
		/// <summary>
		/// Identifies the table; it is saved as GUID text and restored with new Guid.
		/// </summary>
		public Guid Index=Guid.Empty;
		public string Name="";
		public string Comment="";
		public int Mode=0;
		public Guid ReadTag=Guid.Empty;
		/// <summary>
		/// A new table starts with 100 records and a Timer of 1000.
		/// </summary>
		public int RecordCount=100;
		public int RecordMode=0;
		public bool UseOverflowNotifyFlag=false;
		public Guid OverflowNotifyTag=Guid.Empty;
		public bool UseClearControlFlag=false;
		public Guid ClearControlTag=Guid.Empty;
		public bool UseClearNotify=false;
		public bool UseStopControlFlag=false;
		public Guid StopControlTag=Guid.Empty;
		public int Timer=1000;
		public Guid DetonateTag=Guid.Empty;
		public bool UseKeep=false;
		public int DetonateType=0;

		public SamplingStructure(){}

		/// <summary>
		/// Copies all eighteen fields onto source, overwriting what it held.
		/// </summary>
		public void AssignTo(SamplingStructure source)
		{
			source.Index=this.Index;
			source.Name=this.Name;
			source.Comment=this.Comment;
			source.Mode=this.Mode;
			source.ReadTag=this.ReadTag;
			source.RecordCount=this.RecordCount;
			source.RecordMode=this.RecordMode;
			source.UseOverflowNotifyFlag=this.UseOverflowNotifyFlag;
			source.OverflowNotifyTag=this.OverflowNotifyTag;
			source.UseClearControlFlag=this.UseClearControlFlag;
			source.ClearControlTag=this.ClearControlTag;
			source.UseClearNotify=this.UseClearNotify;
			source.UseStopControlFlag=this.UseStopControlFlag;
			source.StopControlTag=this.StopControlTag;
			source.Timer=this.Timer;
			source.DetonateTag=this.DetonateTag;
			source.UseKeep=this.UseKeep;
			source.DetonateType=this.DetonateType;
		}

		public SamplingStructure Clone()
		{
			// Every field is a value type or an immutable string, so the copy shares nothing that
			// can change with this object.
			SamplingStructure s=new SamplingStructure();
			this.AssignTo(s);
			return s;
		}

		/// <summary>
		/// Lists and combo boxes show the table by its name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		/// <summary>
		/// Writes a version, then the fields in the order of the 1000 layout.
		/// </summary>
		public void SaveToStream(BinaryWriter writer)
		{
			// 1100 is written, but LoadFromStream reads the version without checking it, so both
			// sides depend on this exact field order.
			int VER=1100;
			writer.Write(VER);
			writer.Write(this.Index.ToString());
			writer.Write(this.Name);
			writer.Write(this.Comment);
			writer.Write(this.Mode);
			writer.Write(this.ReadTag.ToString());
			writer.Write(this.RecordCount);
			writer.Write(this.RecordMode);
			writer.Write(this.UseOverflowNotifyFlag);
			writer.Write(this.OverflowNotifyTag.ToString());
			writer.Write(this.UseClearControlFlag);
			writer.Write(this.ClearControlTag.ToString());
			writer.Write(this.UseClearNotify);
			writer.Write(this.UseStopControlFlag);
			writer.Write(this.StopControlTag.ToString());
			writer.Write(this.Timer);
			writer.Write(this.DetonateTag.ToString());
			writer.Write(this.UseKeep);
			writer.Write(this.DetonateType);
		}

		public void LoadFromStream(BinaryReader reader)
		{
			// The version is read only to move past it; the reads that follow must match
			// SaveToStream field for field, or every later value is read from the wrong bytes.
			int version = reader.ReadInt32();
			this.Index = new Guid(reader.ReadString());
			this.Name = reader.ReadString();
			this.Comment = reader.ReadString();
			this.Mode = reader.ReadInt32();
			this.ReadTag = new Guid(reader.ReadString());
			this.RecordCount = reader.ReadInt32();
			this.RecordMode = reader.ReadInt32();
			this.UseOverflowNotifyFlag = reader.ReadBoolean();
			this.OverflowNotifyTag = new Guid(reader.ReadString());
			this.UseClearControlFlag = reader.ReadBoolean();
			this.ClearControlTag = new Guid(reader.ReadString());
			this.UseClearNotify = reader.ReadBoolean();
			this.UseStopControlFlag = reader.ReadBoolean();
			this.StopControlTag = new Guid(reader.ReadString());
			this.Timer = reader.ReadInt32();
			this.DetonateTag = new Guid(reader.ReadString());
			this.UseKeep = reader.ReadBoolean();
			this.DetonateType = reader.ReadInt32();
		}
	}
}
