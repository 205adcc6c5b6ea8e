using System;
using System.IO;
using System.Data;
using System.Drawing;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

using Vallera.DalmeRio.Component;


namespace Vallera.DalmeRio.Compiler
{
	public class SF_BarGraphUncompiler : SF_ComponentUncompiler
	{
		private const int _Version = 1000;
		private const int _ID = 22;

		public SF_BarGraphUncompiler()
		{
		}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_BarGraph();
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);

			SF_BarGraph obj = c as SF_BarGraph;

			// The reader is not disposed here, so the stream stays open for the caller.
			BinaryReader reader = new BinaryReader(stream);

			int version = reader.ReadInt32();
			obj.PropBarGraph.BarGraphDirec = (Vallera.DalmeRio.Property.Directions)reader.ReadInt32();

			// Tags in the stream are row indexes into the DataSet, which are turned into GUIDs and
			// names for the property.
			int tagIndex = reader.ReadInt32();
			obj.PropReadTag.ID = GetTagGuid(tagIndex, ds);
			obj.PropReadTag.Name = GetTagName(tagIndex, ds);
			DataTypes dataType = GetTagType(tagIndex, ds);

			obj.NormalnNmberRange.MaxType = reader.ReadInt32();
			obj.NormalnNmberRange.MinType = reader.ReadInt32();
			// Analog tags keep signed constants and others keep unsigned ones. The same 4 bytes
			// read as 0xFFFFFFFF give -1 in one case and 4294967295 in the other.
			if ((dataType & DataTypes.Signed) != 0)
			{
				obj.NormalnNmberRange.Max_Constant = (decimal)reader.ReadInt32();
				obj.NormalnNmberRange.Min_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				obj.NormalnNmberRange.Max_Constant = (decimal)reader.ReadUInt32();
				obj.NormalnNmberRange.Min_Constant = (decimal)reader.ReadUInt32();
			}
			// The variable slot is always present in the stream. When the type is not 1 it is read
			// and discarded so that the fields after it stay aligned.
			if (obj.NormalnNmberRange.MaxType == 1)
			{
				tagIndex = reader.ReadInt32();
				obj.NormalnNmberRange.MaxVarID.ID = GetTagGuid(tagIndex, ds);
				obj.NormalnNmberRange.MaxVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();
			if (obj.NormalnNmberRange.MinType == 1)
			{
				tagIndex = reader.ReadInt32();
				obj.NormalnNmberRange.MinVarID.ID = GetTagGuid(tagIndex, ds);
				obj.NormalnNmberRange.MinVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			obj.PropFillBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropFillBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropFillBrush.FillStyle = reader.ReadInt32();

			obj.PropNotFillBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropNotFillBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropNotFillBrush.FillStyle = reader.ReadInt32();

			// Alarm
			obj.PropBarGraph.WarningIsUse = Convert.ToBoolean(reader.ReadInt32());

			obj.AlarumNumberRange.MaxType = reader.ReadInt32();
			obj.AlarumNumberRange.MinType = reader.ReadInt32();
			if ((dataType & DataTypes.Signed) != 0)
			{
				obj.AlarumNumberRange.Max_Constant = (decimal)reader.ReadInt32();
				obj.AlarumNumberRange.Min_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				obj.AlarumNumberRange.Max_Constant = (decimal)reader.ReadUInt32();
				obj.AlarumNumberRange.Min_Constant = (decimal)reader.ReadUInt32();
			}
			if (obj.AlarumNumberRange.MaxType == 1)
			{
				tagIndex = reader.ReadInt32();
				obj.AlarumNumberRange.MaxVarID.ID = GetTagGuid(tagIndex, ds);
				obj.AlarumNumberRange.MaxVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();
			if (obj.AlarumNumberRange.MinType == 1)
			{
				tagIndex = reader.ReadInt32();
				obj.AlarumNumberRange.MinVarID.ID = GetTagGuid(tagIndex, ds);
				obj.AlarumNumberRange.MinVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			obj.PropOverguardBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropOverguardBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropOverguardBrush.FillStyle = reader.ReadInt32();

			obj.PropLowguardBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropLowguardBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropLowguardBrush.FillStyle = reader.ReadInt32();

			// Target
			obj.PropBarGraph.TargetIsUse = Convert.ToBoolean(reader.ReadInt32());
			obj.PropBarGraph.TargetType = reader.ReadInt32();
			if ((dataType & DataTypes.Signed) != 0)
			{
				obj.PropBarGraph.Target_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				obj.PropBarGraph.Target_Constant = (decimal)reader.ReadUInt32();
			}
			if (obj.PropBarGraph.TargetType == 1)
			{
				tagIndex = reader.ReadInt32();
				obj.PropBarGraph.Target_ReadVarID.ID = GetTagGuid(tagIndex, ds);
				obj.PropBarGraph.Target_ReadVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			// Pen
			obj.PropPen.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropPen.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			obj.PropPen.Style = (PenStyle)reader.ReadInt32();
			obj.PropPen.Width = reader.ReadInt32();
		}
	}
}
