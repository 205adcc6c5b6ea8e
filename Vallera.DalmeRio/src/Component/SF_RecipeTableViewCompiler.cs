/*
 * Writes a recipe table view component to a binary stream. The base compiler writes its common
 * data first; this class then writes a version tag, the row height, the column widths, the colors,
 * the data source reference, the group, the format, the fonts and the serial number, in a fixed
 * order. Before writing, the row height is raised to the tallest measured font when that font
 * would not fit the configured RowHeight, and the result is stored back on the component.
 */
namespace Vallera.DalmeRio.Component
{
	using System;
	using System.IO;
	using System.Data;
	using System.Drawing;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Compiler;
	using Vallera.DalmeRio.Component;
	using Vallera.DalmeRio.Property;
	public class SF_RecipeTableViewCompiler : SF_ComponentCompiler
	{
		/// <summary>
		/// Written first after the base data, so a reader can tell which field layout follows.
		/// </summary>
		private const int fVersion = 1001;
		private const int fID = 81;
		
		public SF_RecipeTableViewCompiler()
		{
		}
		public override int GetObjectID(BaseComponent c)
		{
			return fID;
		}

		/// <summary>
		/// Measures the text "0" in each font on a throwaway 1x1 bitmap, adds 6 to each height and
		/// returns the largest, rounded. For example, heights 16.4 and 20.2 become 22.4 and 26.2,
		/// so the result is 26. An empty font list returns 0.
		/// </summary>
		private int GetRowHeight(Vallera.DalmeRio.Property.Prop_MultiFont fonts)
		{
			Bitmap bitmap = new Bitmap(1, 1);
			Graphics tmp_g = Graphics.FromImage(bitmap);
			float tmp_height = 0;

			// The format is cloned so that adding NoWrap does not change the shared
			// GenericTypographic instance.
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			foreach (Font tmp_f in fonts.Fonts)
			{
				SizeF tmp_size = tmp_g.MeasureString("0", tmp_f, int.MaxValue, format);
				tmp_size.Height += 6;
				
				if (tmp_size.Height > tmp_height)
					tmp_height = tmp_size.Height;
			}
			tmp_g.Dispose();
			bitmap.Dispose();
			return Convert.ToInt32(tmp_height);
		}
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			SF_RecipeTableView tmp_RecipeTV = (SF_RecipeTableView)c;

			int height = this.GetRowHeight(tmp_RecipeTV.Fonts);
			// The larger of the measured and configured heights wins. A measured 26 with a
			// RowHeight of 20 stores 26; a RowHeight of 30 stores 30.
			if (height > tmp_RecipeTV.RowHeight)
				tmp_RecipeTV.ScreenRowHight = height;
			else
				tmp_RecipeTV.ScreenRowHight = tmp_RecipeTV.RowHeight;

			// The base data must come before this class's fields, and the write order below is the
			// stream format, so any reader must consume the fields in this exact sequence.
			base.Compiler(c, resData, stream);
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(fVersion);
			writer.Write(tmp_RecipeTV.ScreenRowHight);
			writer.Write(tmp_RecipeTV.TitleWidth);
			writer.Write(tmp_RecipeTV.ValueWidth);
			writer.Write(DataConvert.ColorToInt(tmp_RecipeTV.TextColors.BackColor));
			writer.Write(DataConvert.ColorToInt(tmp_RecipeTV.TextColors.ForeColor));
			writer.Write(tmp_RecipeTV.RecipeDataSource.TableType);
			// A TableType of 0 writes the fixed TableID. Any other TableType resolves the table
			// variable's GUID to an integer through resData. The TableType written just before
			// this tells the reader which of the two follows.
			if (tmp_RecipeTV.RecipeDataSource.TableType == 0)
			{
				writer.Write(tmp_RecipeTV.RecipeDataSource.TableID);
			}
			else
			{
				writer.Write(DataConvert.VarGuidToInt(tmp_RecipeTV.RecipeDataSource.TableVarID, resData));
			}
			
			writer.Write(DataConvert.VarGuidToInt(tmp_RecipeTV.GroupID, resData));
			writer.Write(tmp_RecipeTV.DataFormat);
			writer.Write(DataConvert.ColorToInt(tmp_RecipeTV.SelectionColors.BackColor));
			writer.Write(DataConvert.ColorToInt(tmp_RecipeTV.SelectionColors.ForeColor));
			CompilerHelper.WriterMultiFont(writer, resData, tmp_RecipeTV.Fonts);
			writer.Write(tmp_RecipeTV.SerialNumber);
		}
	}

}
