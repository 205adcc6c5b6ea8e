/*
 * Rebuilds a display date component from a compiled stream. OnCreateComponent supplies an empty
 * SF_DisplayDate. OnUncompiler reads, after the base data and a version int, the text colors,
 * transparency, date format, alignment and shadow settings, and finally the font. Fields carry no
 * tags and are taken strictly in sequence, so the order must match the writer exactly.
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
	/// Reads a compiled display date component.
	/// </summary>
	public class SF_DisplayDateUncompiler : SF_ComponentUncompiler
	{
		private const int _Version = 1000;
		private const int _ID = 39;
		
		public SF_DisplayDateUncompiler()
		{

		}
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_DisplayDate();
		}
		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			// Base data is read first so the reader is positioned at this component's version int.
			base.OnUncompiler (project, c, ds, stream, id);

			SF_DisplayDate component = c as SF_DisplayDate;

			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			component.PropStaticText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			component.PropStaticText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			component.PropStaticText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			// The date format is stored as a raw int and assigned without conversion.
			component.PropDataFormat = reader.ReadInt32();
			component.PropFont.Align = DataConvert.IntToAlign(reader.ReadInt32());
			component.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			component.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			component.PropShadow.Offset_X = reader.ReadInt32();
			component.PropShadow.Offset_Y = reader.ReadInt32();

			string fontName = StringProcess.ReadString(reader);
			float fontSize = reader.ReadSingle();
			FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());

			component.PropFont.Font = new Font(fontName, fontSize, fontStyle);
		}
	}
}
