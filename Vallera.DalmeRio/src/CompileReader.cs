using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Reads what CompileWriter wrote. Variable, macro and image IDs are looked up in the
	/// uncompile data set (VarTable by Index, MacroSourceTable, PictureTable).
	/// </summary>
	public class CompileReader : BinaryReader
	{
		public CompileReader(Stream stream) : base(stream)
		{
		}

		/// <summary>
		/// An Int32; any nonzero value is true.
		/// </summary>
		public override bool ReadBoolean()
		{
			return ReadInt32() != 0;
		}

		public override string ReadString()
		{
			return StringProcess.ReadString(this);
		}

		public Color ReadColor()
		{
			return DataConvert.IntToColor(ReadInt32());
		}

		/// <summary>
		/// The Guid of the variable with the index read; Guid.Empty when VarTable has none.
		/// </summary>
		public Guid ReadVarID(DataSet resData)
		{
			return UncompilerHelper.GetTagGuid(ReadInt32(), resData);
		}

		/// <summary>
		/// Also gives the variable's name and type; both are left as they are when VarTable has no
		/// row for the index.
		/// </summary>
		public Guid ReadVarID(DataSet resData, ref string name, ref DataTypes type)
		{
			int index = ReadInt32();
			DataRow[] rows = resData.Tables["VarTable"].Select("Index=" + index.ToString());
			if (rows.Length == 0)
				return Guid.Empty;
			name = (string)rows[0]["Name"];
			type = (DataTypes)Convert.ToInt32(rows[0]["Type"]);
			return new Guid((string)rows[0]["Guid"]);
		}

		public decimal ReadConstant(DataTypes type)
		{
			return UncompilerHelper.ReadConstant(this, type);
		}

		/// <summary>
		/// The macro source text for the macro record read.
		/// </summary>
		public string ReadMacro(DataSet resData)
		{
			return UncompilerHelper.ReadMacroData(this, resData);
		}

		public ContentAlignment ReadAlignment()
		{
			return DataConvert.IntToAlign(ReadInt32());
		}

		public FontStyle ReadFontStyle()
		{
			return DataConvert.IntToFontStyle(ReadInt32());
		}

		/// <summary>
		/// The name of the image with the ID read; null when PictureTable has none.
		/// </summary>
		public string ReadImageName(DataSet resData)
		{
			return UncompilerHelper.GetImage(ReadInt32(), resData);
		}
	}
}
