/*
 * Rebuilds an SF_BarGraph from a compiled binary stream. The base class reads the common component
 * data first, then this reads the bar graph's fields as a fixed sequence of 32-bit values. Tag
 * references are stored as indices into the DataSet and resolved to a GUID and a name. The read
 * tag's data type decides whether each constant is read as signed or unsigned. Every optional
 * variable slot takes four bytes whether or not it is used, so the reads must follow the writer's
 * order exactly.
 */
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
			// The base call must come first because it consumes the shared component bytes that
			// sit ahead of the bar graph data in the stream.
			base.OnUncompiler(project, c, ds, stream, id);

			// c must be an SF_BarGraph; otherwise barGraph is null and the first property
			// assignment throws a NullReferenceException.
			SF_BarGraph barGraph = c as SF_BarGraph;

			BinaryReader reader = new BinaryReader(stream);

			// Consumes the four-byte version word so that the next read lands on the direction
			// value.
			int version = reader.ReadInt32();
			barGraph.PropBarGraph.BarGraphDirec = (Vallera.DalmeRio.Property.Directions)reader.ReadInt32();

			// This is a row index into ds, not a GUID; the two lookups below turn it into the
			// tag's ID and display name.
			int tagIndex = reader.ReadInt32();
			barGraph.PropReadTag.ID = GetTagGuid(tagIndex, ds);
			barGraph.PropReadTag.Name = GetTagName(tagIndex, ds);
			// This type is kept for every constant read below, in the normal, alarm and target
			// sections alike.
			DataTypes dataType = GetTagType(tagIndex, ds);

			// When a type equals 1, a variable supplies that limit and its tag index follows the
			// two constants.
			barGraph.NormalnNmberRange.MaxType = reader.ReadInt32();
			barGraph.NormalnNmberRange.MinType = reader.ReadInt32();
			// The same four bytes give different limits: 0xFFFFFFFF is read as -1 when the tag is
			// signed and as 4294967295 when it is not.
			if ((dataType & DataTypes.Signed) != 0)
			{
				barGraph.NormalnNmberRange.Max_Constant = (decimal)reader.ReadInt32();
				barGraph.NormalnNmberRange.Min_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				barGraph.NormalnNmberRange.Max_Constant = (decimal)reader.ReadUInt32();
				barGraph.NormalnNmberRange.Min_Constant = (decimal)reader.ReadUInt32();
			}
			// The variable slot is present even when the constant is used, so the else branch
			// reads and discards it to keep later fields aligned.
			if (barGraph.NormalnNmberRange.MaxType == 1)
			{
				tagIndex = reader.ReadInt32();
				barGraph.NormalnNmberRange.MaxVarID.ID = GetTagGuid(tagIndex, ds);
				barGraph.NormalnNmberRange.MaxVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();
			if (barGraph.NormalnNmberRange.MinType == 1)
			{
				tagIndex = reader.ReadInt32();
				barGraph.NormalnNmberRange.MinVarID.ID = GetTagGuid(tagIndex, ds);
				barGraph.NormalnNmberRange.MinVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			// Colors are stored as packed integers and turned back into Color values by
			// DataConvert.IntToColor.
			barGraph.PropFillBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropFillBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropFillBrush.FillStyle = reader.ReadInt32();

			barGraph.PropNotFillBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropNotFillBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropNotFillBrush.FillStyle = reader.ReadInt32();

			// Alarm
			barGraph.PropBarGraph.WarningIsUse = Convert.ToBoolean(reader.ReadInt32());

			// The alarm range uses the same layout as the normal range: both types, both
			// constants, then two variable slots.
			barGraph.AlarumNumberRange.MaxType = reader.ReadInt32();
			barGraph.AlarumNumberRange.MinType = reader.ReadInt32();
			if ((dataType & DataTypes.Signed) != 0)
			{
				barGraph.AlarumNumberRange.Max_Constant = (decimal)reader.ReadInt32();
				barGraph.AlarumNumberRange.Min_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				barGraph.AlarumNumberRange.Max_Constant = (decimal)reader.ReadUInt32();
				barGraph.AlarumNumberRange.Min_Constant = (decimal)reader.ReadUInt32();
			}
			if (barGraph.AlarumNumberRange.MaxType == 1)
			{
				tagIndex = reader.ReadInt32();
				barGraph.AlarumNumberRange.MaxVarID.ID = GetTagGuid(tagIndex, ds);
				barGraph.AlarumNumberRange.MaxVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();
			if (barGraph.AlarumNumberRange.MinType == 1)
			{
				tagIndex = reader.ReadInt32();
				barGraph.AlarumNumberRange.MinVarID.ID = GetTagGuid(tagIndex, ds);
				barGraph.AlarumNumberRange.MinVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			// These are the brushes for values above and below the alarm range, each stored as
			// fore color, back color and fill style.
			barGraph.PropOverguardBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropOverguardBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropOverguardBrush.FillStyle = reader.ReadInt32();

			barGraph.PropLowguardBrush.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropLowguardBrush.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropLowguardBrush.FillStyle = reader.ReadInt32();

			// Target
			barGraph.PropBarGraph.TargetIsUse = Convert.ToBoolean(reader.ReadInt32());
			// The target is one value with the same pattern: a type, a constant signed or unsigned
			// by tag type, then a four-byte variable slot.
			barGraph.PropBarGraph.TargetType = reader.ReadInt32();
			if ((dataType & DataTypes.Signed) != 0)
			{
				barGraph.PropBarGraph.Target_Constant = (decimal)reader.ReadInt32();
			}
			else
			{
				barGraph.PropBarGraph.Target_Constant = (decimal)reader.ReadUInt32();
			}
			if (barGraph.PropBarGraph.TargetType == 1)
			{
				tagIndex = reader.ReadInt32();
				barGraph.PropBarGraph.Target_ReadVarID.ID = GetTagGuid(tagIndex, ds);
				barGraph.PropBarGraph.Target_ReadVarID.Name = GetTagName(tagIndex, ds);
			}
			else reader.ReadInt32();

			// Pen
			barGraph.PropPen.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			// The pen closes the record with four values: fore color, back color, style and width.
			barGraph.PropPen.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			barGraph.PropPen.Style = (PenStyle)reader.ReadInt32();
			barGraph.PropPen.Width = reader.ReadInt32();
		}
	}
}
