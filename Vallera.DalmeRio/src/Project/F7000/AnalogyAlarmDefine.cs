/*
 * Holds one analog alarm definition: the monitored tag, a comparison (format, constant, variable),
 * page, grade, record and notify settings, a filter constant, and per-slot caption and explain
 * texts. SaveToStream writes the fields in a fixed order with Guids as strings, and LoadFromStream
 * must read them back in that same order.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
	[Serializable]
	public class AnalogyAlarmDefine{
		public Guid Index=Guid.Empty;
		public bool IsRecord=false;
		public Guid Tag=Guid.Empty;

		public int Reckon=0;
		public CompareStructure Compare=new CompareStructure();

		public int Page=0;
		public int Grade=0;

		/// <summary>
		/// Ten slots by default. LoadFromStream replaces the array with one sized by the stored
		/// count.
		/// </summary>
		public string[] Caption=new string[10];
		public string[] Explain=new string[10];
		public bool UseDetonateNotify=false;
		public Guid DetonateNotifyTag=Guid.Empty;
		public uint FilterConstant=1;

		public AnalogyAlarmDefine(){}	
		
        /// <summary>
        /// Copies this instance's fields into the given object. Compare, Caption and Explain are
        /// copied as references, so both objects share them.
        /// </summary>
        public void AssignTo(AnalogyAlarmDefine source)
        {
            source.Index=this.Index;
            source.IsRecord=this.IsRecord;
            source.Tag=this.Tag;
            source.Reckon=this.Reckon;
            source.Compare=this.Compare;
            source.Page=this.Page;
            source.Grade=this.Grade;
            source.Caption=this.Caption;
            source.Explain=this.Explain;
            source.UseDetonateNotify=this.UseDetonateNotify;
            source.DetonateNotifyTag=this.DetonateNotifyTag;
            source.FilterConstant=this.FilterConstant;
        }
        
        public AnalogyAlarmDefine Clone()
        {
            AnalogyAlarmDefine p=new AnalogyAlarmDefine();
            this.AssignTo(p);
            // Gives the clone its own CompareStructure; the Caption and Explain arrays stay shared
            // with this instance.
            p.Compare=this.Compare.Clone();
            return p;
        }
      
        public void SaveToStream(System.IO.BinaryWriter writer)
        {
            int VER=2000;
			
			//版本號
			writer.Write(VER);
            
            // Guids are written as strings and parsed back with new Guid(string) in
            // LoadFromStream.
            writer.Write(this.Index.ToString());
            writer.Write(this.Tag.ToString());
            
            writer.Write(this.Reckon);
            
            writer.Write(this.Compare.Format);
            writer.Write(this.Compare.Constant);
            writer.Write(this.Compare.Variable.ToString());
            
            writer.Write(this.Page); 
            writer.Write(this.Grade);
            
            writer.Write(this.IsRecord);
            writer.Write(this.UseDetonateNotify);
            writer.Write(this.DetonateNotifyTag.ToString());
            writer.Write(this.FilterConstant);
            
			//***Caption
			writer.Write(Caption.Length);
			foreach(string str in Caption)
			{
				// BinaryWriter.Write(string) throws on null, so null slots are stored as empty
				// strings and come back as "" rather than null.
				if(str == null)
					writer.Write("");
				else
					writer.Write(str);
			}

			//***Explain
			writer.Write(Explain.Length);
			foreach(string str in Explain)
			{
				if(str == null)
					writer.Write("");
				else
					writer.Write(str);
			}
        
        }
        
        public void LoadFromStream(System.IO.BinaryReader reader)
        {
            // The version is consumed first so that the reads below line up with the fields
            // SaveToStream writes after it.
            int version = reader.ReadInt32();
            this.Index=new Guid(reader.ReadString());
            this.Tag=new Guid(reader.ReadString());
  
            this.Reckon=reader.ReadInt32();
            
            this.Compare.Format=reader.ReadInt32();
            // ReadDecimal matches the 16-byte decimal written for Constant.
            this.Compare.Constant=reader.ReadDecimal();
            this.Compare.Variable=new Guid(reader.ReadString());
            
            this.Page=reader.ReadInt32();
            this.Grade=reader.ReadInt32();
            
            this.IsRecord=reader.ReadBoolean();
            this.UseDetonateNotify=reader.ReadBoolean();
            this.DetonateNotifyTag=new Guid(reader.ReadString());
            this.FilterConstant = reader.ReadUInt32();
            //***Caption
			int count = reader.ReadInt32();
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
    
    [Serializable]
	public class CompareStructure{
		public int Format=0;
		public decimal Constant=0;
		public Guid Variable=Guid.Empty;

		/// <summary>
		/// All three fields are value types, so the copy is independent of this instance.
		/// </summary>
		public CompareStructure Clone()
		{
			CompareStructure cs=new CompareStructure();
			cs.Format=this.Format;
			cs.Constant=this.Constant;
			cs.Variable=this.Variable;
			return cs;
		}
	}
}
