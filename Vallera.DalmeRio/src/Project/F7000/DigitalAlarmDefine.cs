/*
 * Holds one digital alarm and its binary form. SaveToStream writes a version header, the Guids as
 * strings, the scalar fields, then each text array preceded by its length. LoadFromStream reads
 * them back in the same order for any version. Null texts are written as empty strings, so a
 * loaded definition has no null entries. Clone goes through AssignTo, which copies the text array
 * references.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// One digital (bit) alarm: the tag, the state that sets it off, page, grade and texts.
	/// </summary>
	[Serializable]
	public class DigitalAlarmDefine{
		public Guid Index=Guid.Empty;
		public bool IsRecord=false;
		public Guid Tag=Guid.Empty;

		public int Detonate=0;

		public int Page=0;
		public int Grade=0;

		/// <summary>
		/// Starts with ten slots; a load replaces the array with one of the stored length.
		/// </summary>
		public string[] Caption=new string[10];
		public string[] Explain=new string[10];
		public bool UseDetonateNotify=false;
		public Guid DetonateNotifyTag=Guid.Empty;
		public uint FilterConstant=1;

		public DigitalAlarmDefine(){}

        /// <summary>
        /// Copies this object's fields into the argument; the text arrays are shared.
        /// </summary>
        public void AssignTo(DigitalAlarmDefine source)
        {
            source.Index=this.Index;
            source.IsRecord=this.IsRecord;
            source.Tag=this.Tag;
            source.Detonate=this.Detonate;
            source.Page=this.Page;
            source.Grade=this.Grade;
            // The arrays are shared, so changing a caption through one object shows in the other
            // until either side gets a new array.
            source.Caption=this.Caption;
            source.Explain=this.Explain;
            source.UseDetonateNotify=this.UseDetonateNotify;
            source.DetonateNotifyTag=this.DetonateNotifyTag;
            source.FilterConstant=this.FilterConstant;
        }

        public DigitalAlarmDefine Clone()
        {
            DigitalAlarmDefine p=new DigitalAlarmDefine();
            this.AssignTo(p);
            return p;
        }

        public void SaveToStream(System.IO.BinaryWriter writer)
        {
            int VER=2000;

			//版本號
			writer.Write(VER);

            // Guids are stored as strings and parsed back with new Guid(string).
            writer.Write(this.Index.ToString());
            writer.Write(this.Tag.ToString());

            writer.Write(this.Detonate);

            writer.Write(this.Page);
            writer.Write(this.Grade);

            writer.Write(this.IsRecord);
            writer.Write(this.UseDetonateNotify);
            writer.Write(this.DetonateNotifyTag.ToString());
            // FilterConstant is written as a uint, so the loader must read it with ReadUInt32.
            writer.Write(this.FilterConstant);

			//***Caption
			writer.Write(Caption.Length);
			// Null slots are written as empty strings, because BinaryWriter.Write(string) throws
			// on null.
			foreach(string str in Caption)
				writer.Write(str == null ? "" : str);

			//***Explain
			writer.Write(Explain.Length);
			foreach(string str in Explain)
				writer.Write(str == null ? "" : str);
        }

        /// <summary>
        /// Reads the fields in the order SaveToStream writes them.
        /// </summary>
        public void LoadFromStream(System.IO.BinaryReader reader)
        {
            // Every version is read with the same layout that follows.
            int version = reader.ReadInt32();
            this.Index=new Guid(reader.ReadString());
            this.Tag=new Guid(reader.ReadString());

            this.Detonate=reader.ReadInt32();

            this.Page=reader.ReadInt32();
            this.Grade=reader.ReadInt32();

            this.IsRecord=reader.ReadBoolean();
            this.UseDetonateNotify=reader.ReadBoolean();
            this.DetonateNotifyTag=new Guid(reader.ReadString());
            this.FilterConstant = reader.ReadUInt32();
            //***Caption
			int count = reader.ReadInt32();
			// The array takes the stored length, so a stored count of 0 gives an empty array
			// instead of the default ten slots.
			this.Caption = new string[count];
			for(int i=0;i<count;i++)
				this.Caption[i] = reader.ReadString();
            //***Explain
			count = reader.ReadInt32();
			this.Explain = new string[count];
			for(int i=0;i<count;i++)
				this.Explain[i] = reader.ReadString();
        }
    }
}
