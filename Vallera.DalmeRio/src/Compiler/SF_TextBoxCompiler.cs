/*
 * Writes a text box component to a binary stream. The base compiler's common data is written
 * first, then a version number, then the text box's own fields in a fixed order: the data-source
 * tag, character format, alignment, shadow, click action and target tag, display flags and
 * colours, the font, and finally the keyboard action and screen number. SF_TextBoxUncompiler reads
 * these fields back in the same order, so any added, removed or reordered write must be matched
 * there. The font is also registered in the resource data set.
 */
using System;
using System.IO;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_TextBoxCompiler : SF_ComponentCompiler
	{
		/// <summary>
		/// Written first after the base data; the uncompiler compares it with its own 1001 to
		/// decide whether the trailing keyboard fields are present.
		/// </summary>
		private const int _Version = 1001;	//(Int32)
		private const int _ID		= 66;	//(Int32)物件的ID編號(不能與其它物件重疊)

		public SF_TextBoxCompiler(){}

		public override int GetObjectID(BaseComponent c){ return _ID; }

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
            // The base data must come first because the uncompiler's base call reads it before
            // this class's fields.
            base.Compiler(c, resData, stream);
			SF_TextBox			sourceTB	= (SF_TextBox)c;
			// The writer is never disposed or closed, so the caller's stream stays open for the
			// data that follows.
			BinaryWriter	writer		= new BinaryWriter(stream);
            writer.Write(_Version);
			writer.Write(DataConvert.VarGuidToInt(sourceTB.PropTextBox.Tag.ID, resData));//(Int32)	監視資料來源ID整數值(0為NULL)
			writer.Write((Int32)sourceTB.PropTextBox.CharFormat);//(Int32)字型格式
            writer.Write(DataConvert.AlignToInt(sourceTB.PropFont.Align));//文字對齊方向
            // Booleans are stored as Int32 (true gives 1, false gives 0) and are read back with
            // Convert.ToBoolean.
            writer.Write(Convert.ToInt32(sourceTB.PropShadow.IsUse));
            writer.Write(DataConvert.ColorToInt(sourceTB.PropShadow.ShadowColor));
            writer.Write(sourceTB.PropShadow.Offset_X);
            writer.Write(sourceTB.PropShadow.Offset_Y);
			writer.Write((Int32)sourceTB.PropTextBox.DetonateType);//(Int32)點擊開窗
            writer.Write(DataConvert.VarGuidToInt(sourceTB.PropTextBox.DetonateTag.ID, resData));//(Int32)	被喚醒之監視資料來源ID整數值(0為NULL)
			writer.Write(Convert.ToInt32(sourceTB.PropTextBox.IsUseStarShow));//(Bool)是否啟用HIDE資料顯示
			writer.Write(DataConvert.ColorToInt(sourceTB.PropTextBox.ObjectColor.ForeColor));
			writer.Write(DataConvert.ColorToInt(sourceTB.PropTextBox.ObjectColor.BackColor));
			writer.Write(Convert.ToInt32(sourceTB.PropTextBox.ObjectColor.BackTransparent));
			writer.Write(Convert.ToInt32(sourceTB.PropTextBox.IsReadOnly));//(Bool)是否唯讀
            // StringProcess.WriteString is paired with StringProcess.ReadString on the reading
            // side.
            StringProcess.WriteString(writer, sourceTB.PropFont.Font.Name);
            // Font.Size is a float, so this writes a single-precision value that the uncompiler
            // reads with ReadSingle.
            writer.Write(sourceTB.PropFont.Font.Size);
            writer.Write(DataConvert.FontStyleToInt(sourceTB.PropFont.Font.Style));
            // Records the font in resData in addition to writing its name, size and style here.
            CompilerHelper.RegisterFont(resData, sourceTB.PropFont.Font);

            // These two fields are written last, so older readers that stop before them still line
            // up.
            writer.Write((Int32)sourceTB.PropKeyboard.Action);
            writer.Write(sourceTB.PropKeyboard.ScreenNo);
        }
	}
}
