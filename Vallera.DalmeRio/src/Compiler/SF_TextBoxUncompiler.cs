/*
 * Rebuilds a text box component from the stream produced by SF_TextBoxCompiler. A new SF_TextBox
 * is created, the base uncompiler reads the common data, and then the text box fields are read
 * back in exactly the order they were written. Integer tag numbers are turned back into tag GUIDs
 * and names through the data set. Stored integers become booleans, colours, alignment and enum
 * values. The keyboard fields are read only when the stored version is at least 1001, so a stream
 * written without them still loads.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_TextBoxUncompiler : SF_ComponentUncompiler
	{
		/// <summary>
		/// Streams whose stored version is below this value end before the keyboard fields.
		/// </summary>
		private const int _Version = 1001;	//(Int32)
		private const int _ID		= 66;	//(Int32)物件的ID編號(不能與其它物件重疊)

		public SF_TextBoxUncompiler() : base(){}

        /// <summary>
        /// Supplies the SF_TextBox instance that OnUncompiler casts c to.
        /// </summary>
        protected override BaseComponent OnCreateComponent()
        {
            return new SF_TextBox();
        }

        protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
        {
            // The base call must run first so the stream is positioned at this class's version
            // number.
            base.OnUncompiler(project, c, ds, stream, id);
            SF_TextBox source   = c as SF_TextBox;
            BinaryReader reader = new BinaryReader(stream);

            // The stored version governs only the optional keyboard block at the end; every field
            // before it is read unconditionally.
            int Version = reader.ReadInt32();
            // The same variable is reused for the click-target tag below, and in each case both
            // the GUID and the name are resolved from one integer.
            int nTagID				= reader.ReadInt32();//(Int32)	監視資料來源ID整數值(0為NULL)
			source.PropTextBox.Tag.ID	        = GetTagGuid(nTagID, ds);
            source.PropTextBox.Tag.Name	        = GetTagName(nTagID, ds);
            source.PropTextBox.CharFormat       = (CharFormat)reader.ReadInt32();//(Int32)字型格式
            source.PropFont.Align               = DataConvert.IntToAlign(reader.ReadInt32());//文字對齊方向
            // Convert.ToBoolean treats any nonzero value as true, which matches the 1/0 values the
            // compiler writes.
            source.PropShadow.IsUse             = Convert.ToBoolean(reader.ReadInt32());
            source.PropShadow.ShadowColor       = DataConvert.IntToColor(reader.ReadInt32());
            source.PropShadow.Offset_X          = reader.ReadInt32();
            source.PropShadow.Offset_Y          = reader.ReadInt32();
            source.PropTextBox.DetonateType     = (DetonateType)reader.ReadInt32();//(Int32)點擊開窗
			nTagID								= reader.ReadInt32();//(Int32)	被喚醒之監視資料來源ID整數值(0為NULL)
			source.PropTextBox.DetonateTag.ID	= GetTagGuid(nTagID, ds);
            source.PropTextBox.DetonateTag.Name=GetTagName(nTagID, ds);
            source.PropTextBox.IsUseStarShow	= Convert.ToBoolean(reader.ReadInt32());//(Bool)是否啟用HIDE資料顯示
			source.PropTextBox.ObjectColor.ForeColor	= DataConvert.IntToColor(reader.ReadInt32());
			source.PropTextBox.ObjectColor.BackColor	= DataConvert.IntToColor(reader.ReadInt32());
			source.PropTextBox.ObjectColor.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			source.PropTextBox.IsReadOnly				= Convert.ToBoolean(reader.ReadInt32());//(Bool)是否唯讀
			string	FontName	= StringProcess.ReadString(reader);
			// ReadSingle matches the float Font.Size that the compiler writes.
			float	FontSize	= reader.ReadSingle();
			FontStyle	FStyle	= DataConvert.IntToFontStyle(reader.ReadInt32());
			// The font is rebuilt from its three stored parts rather than being read as a single
			// object.
			source.PropFont.Font= new Font(FontName, FontSize, FStyle);

            // For example, a stored version of 1001 reads both keyboard fields. A stored version
            // of 1000 skips them and leaves PropKeyboard as the new SF_TextBox set it.
            if(Version >= _Version)
            {
                source.PropKeyboard.Action      = (KeyboardAction)reader.ReadInt32();
                source.PropKeyboard.ScreenNo    = reader.ReadInt32();
            }
        }
	}
}
