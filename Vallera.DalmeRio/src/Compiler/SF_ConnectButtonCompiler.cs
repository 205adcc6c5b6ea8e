/*
 * Serializes a connect button component after the base component data. The stream holds the
 * version, authority and surface type, three off and three on surface colors, an off text block
 * and an on text block, and an off image block and an on image block. After those come the fonts,
 * the shadow, the connect ID and the MouseDown and MouseUp macros. Each text block holds one
 * string per LanguageTable row, placed at that row's Index. Images and macros go through
 * CompilerHelper with resData. The connect GUID becomes an int ID through ConnectTable.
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
	/// Compiles a connect button component.
	/// </summary>
	public class SF_ConnectButtonCompiler : SF_ComponentCompiler
	{
		private const int _Version = 1101;
		private const int _ID = 70;
		
		public SF_ConnectButtonCompiler()
		{
		}
		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}
		public override void Compiler (BaseComponent c, DataSet resData, Stream stream)
		{
			// Base data is written first, so the version int follows it.
			base.Compiler (c, resData, stream);

			SF_ConnectButton component = (SF_ConnectButton)c;
			BinaryWriter writer = new BinaryWriter(stream);

			writer.Write(_Version);

			writer.Write(component.PropAuthority);
			writer.Write(component.PropSurface.SurfaceType);

			// The surface color count is fixed at 3 and written ahead of the colors. OffColor and
			// OnColor must each hold at least three entries.
			int tmpRelOnOffSize = 3;
			writer.Write(tmpRelOnOffSize);

			for(int i = 0 ; i < tmpRelOnOffSize ; i++ )
			{
				writer.Write(DataConvert.ColorToInt(component.PropSurface.OffColor[i]));
			}
			for(int i = 0 ; i < tmpRelOnOffSize ; i++ )
			{
				writer.Write(DataConvert.ColorToInt(component.PropSurface.OnColor[i]));
			}

			writer.Write(DataConvert.AlignToInt(component.PropFonts.Align));

			// resData must contain a LanguageTable. Its row count decides how many strings each
			// text block holds.
			System.Data.DataTable languageTable = resData.Tables["LanguageTable"];
			writer.Write(1);
			writer.Write(2);
			writer.Write(0);
			writer.Write(0);
			//..........	
			writer.Write((int)languageTable.Rows.Count);
			// langText is sized by the row count and filled at each row's Index, so each Index
			// must lie between 0 and the count minus 1. For example, with two rows whose Index
			// values are 1 and 0, the second row's text is written first.
			string[] langText = new string[(languageTable.Rows.Count)];
			int indexL, globalIndex;
			foreach(DataRow dr in languageTable.Rows)
			{
				// OriginalIndex picks the entry in the component's own text array, and Index picks
				// the output slot.
				indexL = (int)dr["OriginalIndex"];
				globalIndex = (int)dr["Index"];
				langText[globalIndex] = component.PropOffText.Text[indexL];
			}
			foreach (string str in langText)
				StringProcess.WriteString(writer, str);
		
			writer.Write(DataConvert.ColorToInt(component.PropOffText.ForeColor));
			writer.Write(DataConvert.ColorToInt(component.PropOffText.BackColor));
			writer.Write(Convert.ToInt32(component.PropOffText.BackTransparent));
			writer.Write(0);

			writer.Write(DataConvert.AlignToInt(component.PropFonts.Align));

			writer.Write(1);
			writer.Write(1);
			//..........	
			writer.Write((int)languageTable.Rows.Count);
			langText = new string[(languageTable.Rows.Count)];
			foreach(DataRow dr in languageTable.Rows)
			{
				indexL = (int)dr["OriginalIndex"];
				globalIndex = (int)dr["Index"];
				langText[globalIndex] = component.PropOnText.Text[indexL];
			}
			foreach (string str in langText)
				StringProcess.WriteString(writer, str);
		
			writer.Write(DataConvert.ColorToInt(component.PropOnText.ForeColor));
			writer.Write(DataConvert.ColorToInt(component.PropOnText.BackColor));
			writer.Write(Convert.ToInt32(component.PropOnText.BackTransparent));
			writer.Write(0);

			writer.Write(DataConvert.AlignToInt(component.PropFonts.Align));

			//-----
			//-- Image
			writer.Write(1);
			writer.Write(2);
			writer.Write(0);
			writer.Write(0);
			writer.Write(1);
			
			// AddImage is given the image ID and resData, and the int it returns is written in the
			// image's place.
			writer.Write(CompilerHelper.AddImage(component, component.PropOffPicture.ImageID, resData));			


			writer.Write((int)(component.PropOffPicture.SizeMode));
			writer.Write(Convert.ToInt32(component.PropOffPicture.UseTransparent));
			// The transparent color is first converted for the component's ColorType, and the
			// converted color is what gets stored.
			Color ToColor = ImageProcess.ColorConvert(
				component.PropOffPicture.TransparentColor, component.ColorType);
			writer.Write(DataConvert.ColorToInt(ToColor));
			writer.Write(0);

			//-- Attribute
			writer.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));

			//-- ON Image
			writer.Write(1);
			writer.Write(1);
			writer.Write(1);

			writer.Write(CompilerHelper.AddImage(component, component.PropOnPicture.ImageID, resData));			
			
			writer.Write((int)(component.PropOnPicture.SizeMode));
			writer.Write(Convert.ToInt32(component.PropOnPicture.UseTransparent));
			ToColor = ImageProcess.ColorConvert(
				component.PropOnPicture.TransparentColor, component.ColorType);
			writer.Write(DataConvert.ColorToInt(ToColor));
			writer.Write(0);

			//-- Attribute
			writer.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));

			CompilerHelper.WriterMultiFont(writer, resData, component.PropFonts);
			writer.Write(Convert.ToInt32(component.PropShadow.IsUse));
			writer.Write(DataConvert.ColorToInt(component.PropShadow.ShadowColor));
			writer.Write(component.PropShadow.Offset_X);
			writer.Write(component.PropShadow.Offset_Y);

			// ==> ConnectIndex =====
			writer.Write(ChangeIndexToInt(resData, component.PropConnectButton.ConnectIndex));

			// ==> macroCode
			CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseDown").MacroCode, writer, resData);
			// MouseDown's macro data is written before MouseUp's, so they must be read in that
			// order.
			CompilerHelper.WriterMacroData(component.PropEventTable.GetEvent("MouseUp").MacroCode, writer, resData);
		}

		/// <summary>
		/// Looks up a connect GUID in ConnectTable by making ConnectGUID the primary key and
		/// calling Rows.Find with the GUID's string form. It returns that row's ConnectID, or -1
		/// when no row matches.
		/// </summary>
		private int ChangeIndexToInt(DataSet resData, Guid Index)
		{
			DataTable Dt = resData.Tables["ConnectTable"];

			DataTable tabl = Dt;
			// Rows.Find only works on a table that has a primary key, so ConnectGUID is set as the
			// key before the search.
			tabl.PrimaryKey = new DataColumn[]{Dt.Columns["ConnectGUID"]};

			DataRow dr = Dt.Rows.Find(Index.ToString());
			if(dr == null)
				return -1;
			
			Dt.PrimaryKey = null;
			return (int)dr["ConnectID"];
		}
	}
}
