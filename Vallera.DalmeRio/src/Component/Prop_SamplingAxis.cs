/*
 * Holds the axis settings of a sampling chart: title, labels, number format, limits, time interval
 * and scales. The settings persist as a version int followed by the fields in a fixed order, and
 * LoadFromStream has to mirror SaveToStream exactly. The constructor gives new axes 6 major ticks
 * of length 6 and 4 minor ticks of length 3.
 */
using System;
using System.IO;

namespace Vallera.DalmeRio.Component
{	
	[Serializable]
	public class Prop_SamplingAxis : IPersistentObject
	{
		public bool IsUseTitle		= false;					// 使用標題文字 [True/False]
		public string TitleText 	= "TitleName";				// 標題文字
		public bool IsUseLabel		= true;						// 使用標籤 [True/False]
		public LabelStyle LabelStyle;							// 標籤類型
		public LimitStructure MaxLimit = new LimitStructure();  // 最大刻度值
		public LimitStructure MinLimit = new LimitStructure();  // 最小刻度值
		public int ValueLength		= 3;
		public int DotSet				 = 0;							// 小數點
		public int DateFormat		 = 0;								// 日期格式
		public int TimeFormat		 = 0;								// 時間格式
		public LimitStructure TimeInterval = new LimitStructure();
		public ScaleStructure MajorScale = new ScaleStructure();
		public ScaleStructure MinorScale = new ScaleStructure();

		public Prop_SamplingAxis()
		{
			MajorScale.Count = 6;
			MajorScale.Length = 6;
			MinorScale.Count = 4;
			MinorScale.Length = 3;
		}

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			BinaryReader r = reader;
			int version = r.ReadInt32();
			this.IsUseTitle = r.ReadBoolean();
			// BinaryReader.ReadString expects the length-prefixed format written by
			// BinaryWriter.Write(string), not the padded StringProcess format.
			this.TitleText = r.ReadString();
			this.IsUseLabel = r.ReadBoolean();
			this.LabelStyle = (LabelStyle)(r.ReadInt32());
			// In the stream, the four ints come before the limit structures, even though the
			// fields are declared with the limits first.
			this.ValueLength = r.ReadInt32();
			this.DotSet = r.ReadInt32();
			this.DateFormat = r.ReadInt32();
			this.TimeFormat = r.ReadInt32();
			this.MaxLimit.LoadFromStream(reader, args);
			this.MinLimit.LoadFromStream(reader, args);
			this.TimeInterval.LoadFromStream(reader, args);
			this.MajorScale.LoadFromStream(reader, args);
			this.MinorScale.LoadFromStream(reader, args);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			BinaryWriter w = writer;
			// Writes the version marker 2000. Any field added or moved here needs the same change
			// in LoadFromStream.
			w.Write(2000);
			w.Write(this.IsUseTitle);
			w.Write(this.TitleText);
			w.Write(this.IsUseLabel);
			w.Write((int)this.LabelStyle);			
			w.Write(this.ValueLength);
			w.Write(this.DotSet);
			w.Write(this.DateFormat);
			w.Write(this.TimeFormat);
			this.MaxLimit.SaveToStream(writer, args);
			this.MinLimit.SaveToStream(writer, args);
			this.TimeInterval.SaveToStream(writer, args);
			this.MajorScale.SaveToStream(writer, args);
			this.MinorScale.SaveToStream(writer, args);
		}
	}
}
