/*
 * Writes a line shape to a binary stream: the base data, version 1101, the two end points, pen
 * colors as ints, pen style and width, and then for the horizontal and vertical size offsets an
 * in-use flag and a variable tag index resolved through resData.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_LineCompiler : SF_ComponentCompiler
	{
		const int _Version=1101;
        const int _ID = 25;

		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			// A direct cast is used, so a component that is not an SF_Line throws before anything
			// is written.
			SF_Line line=(SF_Line)c;
			base.Compiler(c, resData, stream);

			BinaryWriter writer=new BinaryWriter(stream);
			writer.Write(_Version);
			// Only the first two points are written, as X then Y for each.
			writer.Write(line.Points[0].X);
			writer.Write(line.Points[0].Y);
			writer.Write(line.Points[1].X);
			writer.Write(line.Points[1].Y);
			writer.Write(DataConvert.ColorToInt(line.PropPen.ForeColor));
			writer.Write(DataConvert.ColorToInt(line.PropPen.BackColor));
			writer.Write((int)line.PropPen.Style);
			writer.Write(line.PropPen.Width);

			// Each flag is written as an Int32 of 0 or 1, and each tag GUID is turned into an int
			// index through resData.
			writer.Write(Convert.ToInt32(line.PropSizeOffset.H_IsUse));
			writer.Write(DataConvert.VarGuidToInt(line.PropSizeOffset.H_VarTag.ID , resData));
			writer.Write(Convert.ToInt32(line.PropSizeOffset.V_IsUse));
			writer.Write(DataConvert.VarGuidToInt(line.PropSizeOffset.V_VarTag.ID , resData));
		}
	}
}
