/*
 * Rebuilds a calibration component from the binary layout that SF_CalibrationCompiler writes.
 * OnCreateComponent supplies an empty SF_Calibration. OnUncompiler then lets the base read its
 * part of the stream before it reads this component's fields in the compiler's order. Ints are
 * turned back into enums, colors, booleans and a font style, and the value font is rebuilt from
 * its name, size and style.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;

using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Reads a compiled calibration component.
	/// </summary>
	public class SF_CalibrationUncompiler : SF_ComponentUncompiler
	{
		private const int _Version = 1000;
		private const int _ID = 41;
		
		public SF_CalibrationUncompiler()
		{

		}
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_Calibration();
		}
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			// The base has to consume its data first, so that this reader starts at the
			// component's version int.
			base.OnUncompiler (project, c, ds, stream, id);

			SF_Calibration component = c as SF_Calibration;

			BinaryReader reader = new BinaryReader(stream);
			// Reads past the version int that the compiler writes ahead of the fields.
			int version = reader.ReadInt32();

			component.PropScale.Direction = 
				(Vallera.DalmeRio.Property.Directions)reader.ReadInt32();
			component.PropValue.MaxValue = reader.ReadInt32();
			component.PropValue.MinValue = reader.ReadInt32();
			// Convert.ToBoolean maps any non-zero int to true, so a stored 1 restores the flag and
			// a stored 0 clears it.
			component.PropScale.IsShowPerch = Convert.ToBoolean(reader.ReadInt32());
			component.PropScale.MainScaleColor.ForeColor = 
				DataConvert.IntToColor(reader.ReadInt32());
			component.PropScale.MainScaleSum = reader.ReadInt32();
			component.PropScale.MainScaleColor.ForeColor = 
				DataConvert.IntToColor(reader.ReadInt32());
			component.PropScale.SubScaleSum = reader.ReadInt32();
			component.PropScale.SubScaleColor.ForeColor = 
				DataConvert.IntToColor(reader.ReadInt32());
			component.PropScale.LineHeigth = reader.ReadInt32();
			component.PropValue.FigureLength = reader.ReadInt32();
			component.PropValue.DotPosition = reader.ReadInt32();
			component.PropValue.IsShow = Convert.ToBoolean(reader.ReadInt32());
			component.PropValue.ValueText.ForeColor = 
				DataConvert.IntToColor(reader.ReadInt32());
			component.PropValue.IsReverse = Convert.ToBoolean(reader.ReadInt32());

			string fontName = StringProcess.ReadString(reader);
			float fontSize = reader.ReadSingle();
			FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());

			// A new Font is constructed from the three stored parts, replacing the value font as a
			// whole.
			component.PropValue.ValueFont.Font = new Font(fontName, fontSize, fontStyle);
		}
	}
}
