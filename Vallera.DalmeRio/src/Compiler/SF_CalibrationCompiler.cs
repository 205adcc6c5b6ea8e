/*
 * Serializes a calibration component into a binary stream, after the base component's data. It
 * writes a version int, then the scale and value settings as 32-bit ints, then the value font's
 * name, size and style. Colors go through DataConvert.ColorToInt and booleans become 0 or 1. The
 * field order must match what SF_CalibrationUncompiler reads back, field for field.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Compiles a calibration component.
	/// </summary>
	public class SF_CalibrationCompiler : SF_ComponentCompiler
	{
		private const int _Version = 1000;
		private const int _ID = 41;
		
		public SF_CalibrationCompiler()
		{
		}
		public override int GetObjectID(BaseComponent c)
		{
			// Returns 41 whatever the component is, which is the same value
			// SF_CalibrationUncompiler declares.
			return _ID;
		}
		public override void Compiler (BaseComponent c, DataSet resData, Stream stream)
		{
			// Base data goes out first, so this component's version int follows it on the stream.
			base.Compiler (c, resData, stream);

			SF_Calibration component = (SF_Calibration)c;
			BinaryWriter writer = new BinaryWriter(stream);

			writer.Write(_Version);

			writer.Write(Convert.ToInt32(component.PropScale.Direction));
			// MaxValue is written before MinValue, and the reader assigns them in that same order.
			writer.Write(Convert.ToInt32(component.PropValue.MaxValue));
			writer.Write(Convert.ToInt32(component.PropValue.MinValue));
			writer.Write(Convert.ToInt32(component.PropScale.IsShowPerch));
			writer.Write((int)DataConvert.ColorToInt(component.PropScale.MainScaleColor.ForeColor));
			writer.Write((int)component.PropScale.MainScaleSum);
			writer.Write((int)DataConvert.ColorToInt(component.PropScale.MainScaleColor.ForeColor));
			writer.Write((int)component.PropScale.SubScaleSum);
			writer.Write((int)DataConvert.ColorToInt(component.PropScale.SubScaleColor.ForeColor));
			writer.Write((int)component.PropScale.LineHeigth);
			writer.Write((int)component.PropValue.FigureLength);
			writer.Write((int)component.PropValue.DotPosition);
			writer.Write(Convert.ToInt32(component.PropValue.IsShow));
			writer.Write((int)DataConvert.ColorToInt(component.PropValue.ValueText.ForeColor));
			writer.Write(Convert.ToInt32(component.PropValue.IsReverse));
			StringProcess.WriteString(writer, component.PropValue.ValueFont.Font.Name);
			writer.Write((float)component.PropValue.ValueFont.Font.Size);
			writer.Write((int)DataConvert.FontStyleToInt(component.PropValue.ValueFont.Font.Style));

			// The font is also recorded in resData. Only its name, size and style are written into
			// the stream itself.
			CompilerHelper.RegisterFont(resData, component.PropValue.ValueFont.Font);
		}
	}
}
