using System;
using System.Data;
using System.IO;
using System.Text;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Date-and-time trigger: the schedule runs when every used field (indexed by DateFlagIndex,
	/// Year to Second) equals the panel clock.
	/// </summary>
	public class DateTimeSData : ScheduleDataBase
	{
		public bool[] Use = new bool[7];
		public int[] Value = new int[7];

		public DateTimeSData() : base(ScheduleDataType.DateAndTime)
		{
		}

		public override void SaveToStream(Stream s)
		{
			BinaryWriter writer = new BinaryWriter(s, Encoding.Unicode);
			for (int i = 0; i < 7; i++)
			{
				writer.Write(Use[i]);
				writer.Write(Value[i]);
			}
			base.SaveToStream(s);
		}

		public override void LoadFromStream(Stream s)
		{
			BinaryReader reader = new BinaryReader(s, Encoding.Unicode);
			for (int i = 0; i < 7; i++)
			{
				Use[i] = reader.ReadBoolean();
				Value[i] = reader.ReadInt32();
			}
			base.LoadFromStream(s);
		}

		public override IScheduler CloneMe(IScheduler isch)
		{
			DateTimeSData data = new DateTimeSData();
			data.Use = (bool[])this.Use.Clone();
			data.Value = (int[])this.Value.Clone();
			base.CloneMe(data);
			return data;
		}

		public override uint GetTriggerType()
		{
			return TriggerType.DateTime;
		}

		/// <summary>
		/// Per field (Year to Second): use flag, then value, both Int32.
		/// </summary>
		public override void DataCompiler(Stream s, DataSet CompileData)
		{
			BinaryWriter writer = new BinaryWriter(s);
			for (int i = 0; i < 7; i++)
			{
				writer.Write(Convert.ToInt32(Use[i]));
				writer.Write(Value[i]);
			}
		}

		public override void UnCompiler(Stream s, DataSet CompileData)
		{
			BinaryReader reader = new BinaryReader(s);
			for (int i = 0; i < 7; i++)
			{
				Use[i] = reader.ReadInt32() != 0;
				Value[i] = reader.ReadInt32();
			}
		}
	}
}
