/*
 * Rebuilds a password-list component from a compiled stream. After the base class reads its part,
 * an Int32 version selects one of two readers. Version 1000 holds the column widths first and a
 * single font. Every other version uses the later layout, and its keyboard fields are read only
 * from version 1002 on.
 */
using System.IO;
using System.Data;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_PassWordViewUncompiler 的摘要说明。
	/// </summary>
	public class SF_PassWordViewUncompiler : SF_ComponentUncompiler
	{
		const int _ID = 56;
		public SF_PassWordViewUncompiler()
        {
		}

		#region 反编译各个版本
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_PassWordView();
		}

		/// <summary>
		/// Oldest layout: row height, the three column widths, text and selection colors, then one
		/// font built from its name, size and style and passed to SetAllFont.
		/// </summary>
		void OnUncompiler_1000( int version, IProject project, SF_PassWordView c, DataSet ds, BinaryReader reader )
		{
			c.PropPassWordView.RowHeigth = reader.ReadInt32();

			c.PropPassWordView.ColumnNumberWidth = reader.ReadInt32();
			c.PropPassWordView.ColumnPassWordWidth = reader.ReadInt32();
			c.PropPassWordView.ColumnPowerWidth = reader.ReadInt32();

			c.PropPassWordView.TextColor.BackColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.TextColor.ForeColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.SelectColor.BackColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.SelectColor.ForeColor = DataConvert.IntToColor( reader.ReadInt32() );

			string fontName = StringProcess.ReadString( reader );
			float fontSize = reader.ReadSingle();
			System.Drawing.FontStyle fontStyle = DataConvert.IntToFontStyle( reader.ReadInt32() );
			c.PropFonts.SetAllFont( new System.Drawing.Font(fontName,fontSize,fontStyle) );
		}

		/// <summary>
		/// The header count is read and discarded; exactly three width and text pairs follow,
		/// whatever that count says.
		/// </summary>
		void OnUncompiler_1001( int version, IProject project, SF_PassWordView c, DataSet ds, BinaryReader reader )
		{
			c.PropPassWordView.RowHeigth = reader.ReadInt32();

			c.PropPassWordView.TextColor.BackColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.TextColor.ForeColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.SelectColor.BackColor = DataConvert.IntToColor( reader.ReadInt32() );
			c.PropPassWordView.SelectColor.ForeColor = DataConvert.IntToColor( reader.ReadInt32() );
			UncompilerHelper.ReadMultiFont( reader, c.PropFonts );

			reader.ReadInt32();	//标题头的个数

			// Header texts are read into this local Prop_Text, which is never assigned to the
			// component, so reading them only advances the stream.
			Prop_Text _headText = new Prop_Text();
			c.PropPassWordView.ColumnNumberWidth = reader.ReadInt32();
			UncompilerHelper.ReadMultiText(reader,_headText);

			c.PropPassWordView.ColumnPassWordWidth = reader.ReadInt32();
			UncompilerHelper.ReadMultiText(reader,_headText);

			c.PropPassWordView.ColumnPowerWidth = reader.ReadInt32();
			UncompilerHelper.ReadMultiText(reader,_headText);

			if( version >= 1002 )
			{
				c.PropKeyboard.Action = (KeyboardAction)reader.ReadInt32();
				c.PropKeyboard.ScreenNo = reader.ReadInt32();
			}
		}

		protected override void OnUncompiler(IProject project, BaseComponent c, DataSet ds, Stream stream, int id)
		{
			base.OnUncompiler (project, c, ds, stream, id);
			SF_PassWordView component = c as SF_PassWordView;
			BinaryReader reader = new BinaryReader(stream);
			int version = reader.ReadInt32();
			// Any version other than 1000, including older or unknown ones, takes the 1001 reader.
			if( version == 1000 ) OnUncompiler_1000( version, project, component, ds, reader );
			else OnUncompiler_1001( version, project, component, ds, reader );
		}
		#endregion
	}
}
