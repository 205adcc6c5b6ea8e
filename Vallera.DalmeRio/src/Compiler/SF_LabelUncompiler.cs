/*
 * Rebuilds a label from its compiled record. The base class reads the common component data first,
 * then the label's own fields follow in the writer's order.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Reads a label in the order SF_LabelCompiler writes it: version, text colours and
	/// transparency, shadow, fonts, alignment, then the texts.
	/// </summary>
	public class SF_LabelUncompiler : SF_ComponentUncompiler
	{
		public SF_LabelUncompiler()
		{
		}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_Label();
		}

		protected override void OnUncompiler(Vallera.DalmeRio.Project.IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);
			SF_Label label = (SF_Label)c;
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			// Colours are stored as Int32, and so are flags; Convert.ToBoolean gives true for any
			// nonzero value.
			label.PropText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			label.PropText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			label.PropText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			label.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			label.PropShadow.ShadowColor = DataConvert.IntToColor(reader.ReadInt32());
			label.PropShadow.Offset_X = reader.ReadInt32();
			label.PropShadow.Offset_Y = reader.ReadInt32();
			// ReadMultiFont and ReadMultiText fill the label's existing font and text objects, and
			// the alignment Int32 lies between them in the stream.
			UncompilerHelper.ReadMultiFont(reader, label.PropFonts);
			label.PropFonts.Align = DataConvert.IntToAlign(reader.ReadInt32());
			UncompilerHelper.ReadMultiText(reader, label.PropText);
		}
	}
}
