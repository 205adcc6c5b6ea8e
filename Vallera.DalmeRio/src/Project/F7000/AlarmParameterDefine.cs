using System;
using System.IO;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Alarm processing settings: which alarm tables are on and the scan cycle.
	/// </summary>
	[Serializable]
	public class AlarmParameterDefine
	{
		public bool DigitalAlarmEnable=false;
		public bool AnalogyAlarmEnable=false;
		public int ScanCycle=1;

		public AlarmParameterDefine(){}

		public void SaveToStream(BinaryWriter writer)
		{
			int VER=2000;
			writer.Write(VER);
			writer.Write(this.DigitalAlarmEnable);
			writer.Write(this.AnalogyAlarmEnable);
			writer.Write(this.ScanCycle);
		}

		/// <summary>
		/// Reads the fields in the order SaveToStream writes them.
		/// </summary>
		public void LoadFromStream(BinaryReader reader)
		{
			int version = reader.ReadInt32();
			this.DigitalAlarmEnable = reader.ReadBoolean();
			this.AnalogyAlarmEnable = reader.ReadBoolean();
			this.ScanCycle = reader.ReadInt32();
		}
	}
}
