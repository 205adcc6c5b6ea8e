using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Writes compiled panel data: every field takes a multiple of 4 bytes, so bool, colour,
	/// alignment and font style are written as Int32 and strings in the StringProcess form.
	/// CompileReader reads the same layout.
	/// </summary>
	public class CompileWriter : BinaryWriter
	{
		public CompileWriter(Stream stream) : base(stream)
		{
		}

		/// <summary>
		/// 0 or 1 as Int32.
		/// </summary>
		public override void Write(bool value)
		{
			base.Write(Convert.ToInt32(value));
		}

		public override void Write(string value)
		{
			StringProcess.WriteString(this, value);
		}

		public void Write(Color color)
		{
			base.Write(DataConvert.ColorToInt(color));
		}

		/// <summary>
		/// The compiled VarID of the variable; an unknown Guid gives 0.
		/// </summary>
		public void WriteVarID(Guid id, DataSet resData)
		{
			base.Write(DataConvert.VarGuidToInt(id, resData));
		}

		/// <summary>
		/// 4 bytes in the form of the variable type, clamped to its range.
		/// </summary>
		public void WriteConstant(DataTypes type, decimal value)
		{
			CompilerHelper.WriterConstant(this, type, value);
		}

		public void WriteFontStyle(FontStyle style)
		{
			base.Write(DataConvert.FontStyleToInt(style));
		}

		public void WriteAlignment(ContentAlignment align)
		{
			base.Write(DataConvert.AlignToInt(align));
		}

		/// <summary>
		/// Macro source ID, byte length and the translated macro (see CompilerHelper.WriterMacroData).
		/// </summary>
		public void WriteMacro(DataSet resData, string macro)
		{
			CompilerHelper.WriterMacroData(macro, this, resData);
		}

		/// <summary>
		/// The ID of the image in PictureTable, added there on first use; 0 for none.
		/// </summary>
		public void WriteImage(BaseComponent c, string name, DataSet resData)
		{
			base.Write(CompilerHelper.AddImage(c, name, resData));
		}
	}
}
