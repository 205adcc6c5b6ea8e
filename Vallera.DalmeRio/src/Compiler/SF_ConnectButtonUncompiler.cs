/*
 * Rebuilds a connect button from a binary stream. OnCreateComponent supplies the empty instance,
 * base.OnUncompiler reads the common data, and then the component block is read field by field in
 * its stored order. The version read first decides the optional parts: from 1101 there are two
 * extra ints after each text and picture block and a multi-font block, and from 1100 the MouseDown
 * and MouseUp macros follow. Integer references are turned back into IDs through tables in ds.
 * Many reads discard their value only to keep the stream position aligned.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_ConnectButtonUncompiler : SF_ComponentUncompiler
	{
		public SF_ConnectButtonUncompiler()
		{
		}
  
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_ConnectButton();
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler(project, c, ds, stream, id);

			SF_ConnectButton comp = c as SF_ConnectButton;
			BinaryReader read = new BinaryReader(stream);

			// Example: ver 1100 reads no extra ints, reads a single font and reads the macros; ver
			// 1101 also reads the extras and the multi-font block.
			int ver = read.ReadInt32();

			// In this format the authority comes before the surface data.
			comp.PropAuthority = read.ReadInt32();

			//------------------------------
			comp.PropSurface.SurfaceType = read.ReadInt32();
			// The stored count drives both color loops, so OffColor and OnColor need at least that
			// many entries or the assignment throws.
			int stateCol = read.ReadInt32();
			for(int i = 0; i < stateCol; ++i)
				comp.PropSurface.OffColor[i] = DataConvert.IntToColor(read.ReadInt32());
			for(int i = 0; i < stateCol; ++i)
				comp.PropSurface.OnColor[i] = DataConvert.IntToColor(read.ReadInt32());			
			
			//------------------------------
			comp.PropFonts.Align = DataConvert.IntToAlign(read.ReadInt32());
			// These four ints are read only to advance past them; their values are not used.
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			stateCol = read.ReadInt32();
			for(int i = 0; i < stateCol; ++i)
				comp.PropOffText.Text[i] = StringProcess.ReadString(read);

			comp.PropOffText.ForeColor = DataConvert.IntToColor(read.ReadInt32());
			comp.PropOffText.BackColor = DataConvert.IntToColor(read.ReadInt32());
			comp.PropOffText.BackTransparent = Convert.ToBoolean(read.ReadInt32());
			// Streams from version 1101 on carry two more ints here, which are skipped.
			if(ver >= 1101)
			{
				read.ReadInt32();
				read.ReadInt32();
			}
			read.ReadInt32();
			read.ReadInt32();
			stateCol = read.ReadInt32();
			for(int i = 0; i < stateCol; ++i)
				comp.PropOnText.Text[i] = StringProcess.ReadString(read);

			comp.PropOnText.ForeColor = DataConvert.IntToColor(read.ReadInt32());
			comp.PropOnText.BackColor = DataConvert.IntToColor(read.ReadInt32());
			comp.PropOnText.BackTransparent = Convert.ToBoolean(read.ReadInt32());
			if(ver >= 1101)
			{
				read.ReadInt32();
				read.ReadInt32();
			}

			//------------------------------
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			int imageId = read.ReadInt32();
			// The stored image reference is resolved back to an image ID through ds.
			comp.PropOffPicture.ImageID = UncompilerHelper.GetImage(imageId, ds);
			comp.PropOffPicture.SizeMode = (SizeModes)read.ReadInt32();
			comp.PropOffPicture.UseTransparent = Convert.ToBoolean(read.ReadInt32());
			comp.PropOffPicture.TransparentColor = DataConvert.IntToColor(read.ReadInt32());
			if(ver >= 1101)
			{
				read.ReadInt32();
				read.ReadInt32();
			}

			//------------------------------
			read.ReadInt32();
			read.ReadInt32();
			read.ReadInt32();
			imageId = read.ReadInt32();
			comp.PropOnPicture.ImageID = UncompilerHelper.GetImage(imageId, ds);
			comp.PropOnPicture.SizeMode = (SizeModes)read.ReadInt32();
			comp.PropOnPicture.UseTransparent = Convert.ToBoolean(read.ReadInt32());
			comp.PropOnPicture.TransparentColor = DataConvert.IntToColor(read.ReadInt32());
			if(ver >= 1101)
			{
				read.ReadInt32();
				read.ReadInt32();
			}

			//------------------------------
			if(ver <= 1100)
			{
				string strFont = StringProcess.ReadString(read);
				float fNum = read.ReadSingle();
				FontStyle style = DataConvert.IntToFontStyle(read.ReadInt32());
				comp.PropFonts.SetAllFont(new Font(strFont, fNum, style));
			}
			else
			{
				UncompilerHelper.ReadMultiFont(read, comp.PropFonts);
			}
			comp.PropShadow.IsUse = Convert.ToBoolean(read.ReadInt32());
			comp.PropShadow.ShadowColor = DataConvert.IntToColor(read.ReadInt32());
			comp.PropShadow.Offset_X = read.ReadInt32();
			comp.PropShadow.Offset_Y = read.ReadInt32();

			// The stored index is mapped back to the connect target's GUID.
			int index = read.ReadInt32();
			comp.PropConnectButton.ConnectIndex = ConnectIntToIndex(ds, index);

			// Streams older than 1100 end before the macros, so the events keep their defaults.
			if(ver >= 1100)
			{
				comp.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(read, ds);
				comp.PropEventTable.GetEvent("MouseUp").MacroCode = UncompilerHelper.ReadMacroData(read, ds);
			}

		}

		/// <summary>
		/// Selects the ConnectTable rows whose Index column equals the value; for example, 3 gives
		/// the filter "Index = 3". No match returns Guid.Empty, several matches use the first row,
		/// and its Guid column has to hold a string the Guid constructor accepts, or the call
		/// throws.
		/// </summary>
		private Guid ConnectIntToIndex(DataSet ds, int Index)
		{
			DataTable tb = ds.Tables["ConnectTable"];
			DataRow[] row = tb.Select("Index = " + Index.ToString());
			if(row == null || row.Length == 0)
				return Guid.Empty;
			return new Guid((string)row[0]["Guid"]);
		}


	}
}
