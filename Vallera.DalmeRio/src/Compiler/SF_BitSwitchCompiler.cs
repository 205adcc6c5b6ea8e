/*
 * Writes a bit switch's settings to a binary stream as one fixed sequence of Int32 fields, placed
 * right after the common data that the base compiler writes. The order is: version, surface colors
 * for off then on, the off and on text blocks, the off and on picture blocks, fonts, shadow,
 * authority, switch type with its tag references, and finally four event macros. Tag GUIDs and
 * images are turned into integer references through resData, so the same DataSet has to be used
 * for the whole export. A reader has to consume the fields in exactly this order.
 */
using System;
using System.IO;
using System.Windows;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_BitSwitchCompiler : SF_ComponentCompiler
	{
		/// <summary>
		/// Format version, written as the first field of this component's own block.
		/// </summary>
		private const int _Version = 1010;
		/// <summary>
		/// The same type identifier is returned for every bit switch, whatever its settings.
		/// </summary>
		private const int _ID = 50;

		public SF_BitSwitchCompiler()
		{
		}

		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			SF_BitSwitch comp = (SF_BitSwitch)c;

			// The base block goes into the stream first, and the BinaryWriter wraps the same
			// stream, so this block follows it directly.
			base.Compiler(c, resData, stream);
			BinaryWriter write = new BinaryWriter(stream);
			
			//------------------------------
			write.Write(_Version);				
			write.Write(comp.PropSurface.SurfaceType);
			// The count is fixed at 3 and both loops index entries 0 to 2, so OffColor and OnColor
			// each need at least three entries or the indexing throws.
			write.Write(3);	// 서피스 상태 수 
			for(int i = 0; i < 3; ++i)
			{
				write.Write(DataConvert.ColorToInt(comp.PropSurface.OffColor[i]));
			}
			for(int i = 0; i < 3; ++i)
			{
				write.Write(DataConvert.ColorToInt(comp.PropSurface.OnColor[i]));
			}

			//------------------------------
			write.Write(DataConvert.AlignToInt(comp.PropFonts.Align));
			// The read tag's GUID is written as its integer reference, looked up in resData.
			write.Write(DataConvert.VarGuidToInt(comp.PropReadTag.ID, resData));			
			DataTable table = resData.Tables["LanguageTable"];	
		
			// Header of the off-text block: one language, a text count, then two reference fields
			// written as zero.
			write.Write(1);	// language count
			write.Write(2);	// text count off button false
			write.Write(0); // reference for language count
			write.Write(0); // reference for text count
			CompilerHelper.WriterMultiText(write, resData, comp.PropOffText);
			write.Write(DataConvert.ColorToInt(comp.PropOffText.ForeColor));
			write.Write(DataConvert.ColorToInt(comp.PropOffText.BackColor));
			write.Write(Convert.ToInt32(comp.PropOffText.BackTransparent));
			write.Write(0); // for back ernum
			// no4 writer off button font align
			write.Write(DataConvert.AlignToInt(comp.PropFonts.Align));
			// The on-text header written here is only two fields, with no reference fields like
			// the off block has.
			write.Write(1);
			write.Write(1);	// text count on button false
			CompilerHelper.WriterMultiText(write, resData, comp.PropOnText);
			write.Write(DataConvert.ColorToInt(comp.PropOnText.ForeColor));
			write.Write(DataConvert.ColorToInt(comp.PropOnText.BackColor));
			write.Write(Convert.ToInt32(comp.PropOnText.BackTransparent));
			write.Write(0); // for back ernum
			// no4 writer on button font align
			write.Write(DataConvert.AlignToInt(comp.PropFonts.Align));
						
			write.Write(1);	// language count
			write.Write(2);	// picture count off button false
			write.Write(0); // reference for language count
			write.Write(0); // reference for text count
			write.Write(1);
			// The off image is registered in resData, and the returned reference is written in
			// place of its ID.
			write.Write(CompilerHelper.AddImage(comp, comp.PropOffPicture.ImageID, resData));
			write.Write((Int32)comp.PropOffPicture.SizeMode);
			write.Write(Convert.ToInt32(comp.PropOffPicture.UseTransparent));
			// The transparent color is converted to the component's ColorType before it is packed
			// into an int.
			Color col = ImageProcess.ColorConvert(comp.PropOffPicture.TransparentColor, comp.ColorType);
			write.Write(DataConvert.ColorToInt(col));	
			write.Write(0);
			// no4 writer off button text align
			write.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));
			write.Write(1);	
			write.Write(1);	// picture count on button
			write.Write(1);
			write.Write(CompilerHelper.AddImage(comp, comp.PropOnPicture.ImageID, resData));
			write.Write((Int32)comp.PropOnPicture.SizeMode);
			write.Write(Convert.ToInt32(comp.PropOnPicture.UseTransparent));
			col = ImageProcess.ColorConvert(comp.PropOnPicture.TransparentColor, comp.ColorType);
			write.Write(DataConvert.ColorToInt(col));	
			write.Write(0);
			// no4 writer on button font align
			write.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));
			
			CompilerHelper.WriterMultiFont(write, resData, comp.PropFonts);

			// Booleans are stored as 0 or 1 through Convert.ToInt32.
			write.Write(Convert.ToInt32(comp.PropShadow.IsUse));
			write.Write(DataConvert.ColorToInt(comp.PropShadow.ShadowColor));
			write.Write(comp.PropShadow.Offset_X);
			write.Write(comp.PropShadow.Offset_Y);

			write.Write(1);	//channel
			write.Write(comp.PropAuthority);
			write.Write(1);	// Read / Roop channel
			// The switch type is written before its tags, so a reader can tell how many tag
			// references follow.
			write.Write((int)comp.PropSwitchType);	
			write.Write(1);	//switch count
			// Toggle writes two references (write tag, then read tag) and the other three cases
			// write one, so a Toggle block is one Int32 longer; any value outside these four cases
			// writes no tag.
			switch(comp.PropSwitchType)
			{
				case BitSwitchType.SetOn:
					write.Write(DataConvert.VarGuidToInt(comp.PropWriteTag.ID, resData));
					break;
				case BitSwitchType.SetOff:
					write.Write(DataConvert.VarGuidToInt(comp.PropWriteTag.ID, resData));
					break;
				case BitSwitchType.Momentary:
					write.Write(DataConvert.VarGuidToInt(comp.PropWriteTag.ID, resData));
					break;
				case BitSwitchType.Toggle:
					write.Write(DataConvert.VarGuidToInt(comp.PropWriteTag.ID, resData));
					write.Write(DataConvert.VarGuidToInt(comp.PropReadTag.ID, resData));
					break;
			}
			// The four macros are written in a fixed order: MouseDown, MouseUp, OnMacro, OffMacro.
			// If GetEvent returned null for any of these names, reading MacroCode would throw.
			CompilerHelper.WriterMacroData(comp.PropEventTable.GetEvent("MouseDown").MacroCode, write, resData);
			CompilerHelper.WriterMacroData(comp.PropEventTable.GetEvent("MouseUp").MacroCode, write, resData);
			CompilerHelper.WriterMacroData(comp.PropEventTable.GetEvent("OnMacro").MacroCode, write, resData);
			CompilerHelper.WriterMacroData(comp.PropEventTable.GetEvent("OffMacro").MacroCode, write, resData);
		}
	}
}
