/*
 * Holds bar graph settings and persists them to a stream: bar direction, whether target and
 * warning are used, and a target given as a constant or as a variable tag.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	[Serializable]
	public class Prop_BarGraph:IPersistentObject
	{
		private const int _Version = 2000;

		public Prop_Tag Target_ReadVarID = new Prop_Tag(SupportDataTypes.All);
		public Directions BarGraphDirec;
		public bool TargetIsUse;
		public bool WarningIsUse;
		public int TargetType;//0最大值為常數1最大值為變數
		public decimal Target_Constant;

		public Prop_BarGraph()
		{
		}
		#region IPersistentObject 成員
		/// <summary>
		/// Reads the fields in the order SaveToStream writes them. The first int is the version
		/// number that SaveToStream writes first.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int count = reader.ReadInt32();	
			BarGraphDirec = (Directions)reader.ReadInt32();
			TargetIsUse = reader.ReadBoolean();	
			WarningIsUse = reader.ReadBoolean();
			TargetType = reader.ReadInt32();
			Target_Constant = reader.ReadDecimal();
			Target_ReadVarID.ID   = reader.ReadGuid();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(_Version);
			writer.Write((int)BarGraphDirec);	
			writer.Write(TargetIsUse);	
			writer.Write(WarningIsUse);	
			writer.Write(TargetType);	
			writer.Write(Target_Constant);
			writer.Write(Target_ReadVarID.ID);
		}
		#endregion
	}
}
