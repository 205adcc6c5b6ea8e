/*
 * Reads a function button back from a compiled binary stream into an SF_FunctionButton's
 * properties. OnUncompiler lets the base class read its part first. It then reads a version number
 * and hands off to one of three layout readers: 1001, 1002 to 1006, or 1007 and later. Each reader
 * takes fields from the same stream in a fixed order: surface colors, alignment, off and on text,
 * off and on pictures, font, shadow, authority and button functions, reading and discarding Int32s
 * for fields it does not keep. Each button function is built by FunctionBuilder and reads its own
 * bytes from the same stream, in the middle of the button's data. InitialCorelation later gives
 * every stored function the project.
 */
using System;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_FunctionButtonUncompiler : SF_ComponentUncompiler
	{	
		const int _ID = 52;

		public SF_FunctionButtonUncompiler()			
		{	
		}
		#region private Function
		/// <summary>
		/// Version 1001 layout: the function code comes before the surface type, and exactly one
		/// function is stored, read last with version 1001 passed to it.
		/// </summary>
		private void OnUncompiler_1001(IProject project,BaseComponent c,DataSet ds,Stream stream)
		{
			DataTable picTable = ds.Tables["PictureTable"];
			// The reader is never closed, because closing a BinaryReader also closes the stream
			// that the base class and the button functions read too.
			BinaryReader reader = new BinaryReader(stream);

			// The as cast gives null for any other component type, and the first property
			// assignment would then throw a NullReferenceException.
			SF_FunctionButton button = c as SF_FunctionButton;

			//--------------------------------------------
			// Surface
			//--------------------------------------------
			Vallera.DalmeRio.Component.Functions function = (Vallera.DalmeRio.Component.Functions)reader.ReadInt32();
			// The surface type follows the function code read just above, which is kept until the
			// function is built at the end.
			button.PropSurface.SurfaceType = reader.ReadInt32();

			// One count drives both color loops, so the stream holds that many off colors followed
			// by the same number of on colors, e.g. a count of 3 means 6 Int32 colors, 24 bytes.
			int state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OffColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OnColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			//--------------------------------------------
			// Shap
			//--------------------------------------------
			button.PropFonts.Align = DataConvert.IntToAlign( reader.ReadInt32() );
			// Five Int32s after the alignment are read only to advance the stream past them.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();	
		
			//--------------------------------------------
			// Text
			//--------------------------------------------
			state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				// The text count is read separately from the surface color count, and each text is
				// one StringProcess string.
				button.PropOffText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			// Two trailing Int32s of the off-text block are skipped.
			reader.ReadInt32();
			reader.ReadInt32();

			state = reader.ReadInt32();
			for(int i=0;i<state;i++)
			{
				button.PropOnText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();

			//--------------------------------------------
			// Bmp
			//--------------------------------------------	
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			// After three skipped Int32s, the stored picture value is mapped to an ImageID by
			// UncompilerHelper.GetImage using the resource DataSet.
			button.PropOffPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			// The raw Int32 is cast straight to SizeModes with no range check.
			button.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());			
			button.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());
			// Three Int32s between the off and on pictures are skipped.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			button.PropOnPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			button.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			button.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			string fontName = StringProcess.ReadString(reader);
			// ReadSingle takes 4 bytes for the font size between the name string and the style
			// Int32.
			float emSize = reader.ReadSingle();
			FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
			// This layout stores one font, which SetAllFont applies to every text state.
			button.PropFonts.SetAllFont( new Font(fontName,emSize,fontStyle) );
				
			//------------------------------------------------
			// 陰影
			//------------------------------------------------	
			button.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			button.PropShadow.ShadowColor = DataConvert.IntToColor( reader.ReadInt32() );
			button.PropShadow.Offset_X = reader.ReadInt32();
			button.PropShadow.Offset_Y = reader.ReadInt32();
			// One Int32 after the shadow offsets is skipped.
			reader.ReadInt32();

			//--------------------------------------------
			// 讀取密碼權限
			//--------------------------------------------	
			button.PropAuthority = reader.ReadInt32();		
		
			//--------------------------------------------
			// Function
			//--------------------------------------------
			Prop_ButtonFunction btFuc = new Prop_ButtonFunction();
			btFuc.FunctionCode = function;
			// The function is created with the button as its owner and added to PropFunctions
			// before it reads its own data.
			btFuc.Function = Vallera.DalmeRio.Component.FunctionBuilder.CreateFunction(button,function);
			button.PropFunctions.Add(btFuc);
			// The function reads its own fields from the current stream position, so its data ends
			// the button's record in this layout.
			btFuc.Function.Uncompiler(1001,button,ds,stream);			
		}

		/// <summary>
		/// Layout for versions 1002 to 1006: the surface type comes first, then the same fields
		/// through authority, a counted list of functions, MouseDown and MouseUp macros from 1004,
		/// and two more macro blocks from 1006. For example, version 1005 reads the two event
		/// macros but not the two extra blocks.
		/// </summary>
		private void OnUncompiler_1002_1006(int version,IProject project,BaseComponent c,DataSet ds,Stream stream)
		{
			DataTable picTable = ds.Tables["PictureTable"];
			BinaryReader reader = new BinaryReader(stream);

			SF_FunctionButton button = c as SF_FunctionButton;

			//--------------------------------------------
			// Surface
			//--------------------------------------------
			button.PropSurface.SurfaceType = reader.ReadInt32();
			// Assigned once for each stored function in the loop below.
			Vallera.DalmeRio.Component.Functions function;

			int state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OffColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OnColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			//--------------------------------------------
			// Shap
			//--------------------------------------------
			button.PropFonts.Align = DataConvert.IntToAlign( reader.ReadInt32() );
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();	
		
			//--------------------------------------------
			// Text
			//--------------------------------------------
			state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				button.PropOffText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();

			state = reader.ReadInt32();
			for(int i=0;i<state;i++)
			{
				button.PropOnText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();

			//--------------------------------------------
			// Bmp
			//--------------------------------------------	
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
		    button.PropOffPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			button.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());			
			button.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			button.PropOnPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			button.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			button.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			string fontName = StringProcess.ReadString(reader);
			float emSize = reader.ReadSingle();
			FontStyle fontStyle = DataConvert.IntToFontStyle(reader.ReadInt32());
			button.PropFonts.SetAllFont( new Font(fontName,emSize,fontStyle) );

			//------------------------------------------------
			// 陰影
			//------------------------------------------------	
			button.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			button.PropShadow.ShadowColor = DataConvert.IntToColor( reader.ReadInt32() );
			button.PropShadow.Offset_X = reader.ReadInt32();
			button.PropShadow.Offset_Y = reader.ReadInt32();
			reader.ReadInt32();

			//--------------------------------------------
			// 讀取密碼權限
			//--------------------------------------------	
			button.PropAuthority = reader.ReadInt32();		
		
			//--------------------------------------------
			// Function
			//--------------------------------------------
			int count = reader.ReadInt32();
			// Each function is stored as its code followed by its own data, which its Uncompiler
			// reads before the next code, so a count of 0 adds no functions.
			for(int i = 0; i < count; i ++)
			{
				function = (Vallera.DalmeRio.Component.Functions)reader.ReadInt32();
				Prop_ButtonFunction btFuc = new Prop_ButtonFunction();
				btFuc.FunctionCode = function;
				btFuc.Function = Vallera.DalmeRio.Component.FunctionBuilder.CreateFunction(button,function);

				button.PropFunctions.Add(btFuc);
				// The real layout version is passed on so each function can pick its own field
				// layout.
				btFuc.Function.Uncompiler(version,button,ds,stream);
			}

			//--------------------------------------------
			// Function
			//--------------------------------------------	
			if(version >= 1004)
			{
				// MouseDown must be read before MouseUp, since both come from the same stream in
				// that order.
				button.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);
				button.PropEventTable.GetEvent("MouseUp").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);		
			}	
			
			if (version >= 1006)
			{
				// Two more macro blocks are read and discarded only to move the stream past them.
				UncompilerHelper.ReadMacroData(reader,ds);
				UncompilerHelper.ReadMacroData(reader,ds);
			}
		}

		/// <summary>
		/// Layout for version 1007 and later. Compared with 1002 to 1006 it has two more skipped
		/// Int32s after the off text, two more on each side of the off picture, a text padding
		/// pair, multi-state fonts, and event macros with no version check.
		/// </summary>
		private void OnUncompiler_1007(int version,IProject project,BaseComponent c,DataSet ds,Stream stream)
		{
			DataTable picTable = ds.Tables["PictureTable"];
			BinaryReader reader = new BinaryReader(stream);

			SF_FunctionButton button = c as SF_FunctionButton;

			//--------------------------------------------
			// Surface
			//--------------------------------------------
			button.PropSurface.SurfaceType = reader.ReadInt32();
			Vallera.DalmeRio.Component.Functions function;

			int state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OffColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			for (int i = 0; i < state; i++) 
			{
				button.PropSurface.OnColor[i] = DataConvert.IntToColor(reader.ReadInt32());
			}

			//--------------------------------------------
			// Shap
			//--------------------------------------------
			button.PropFonts.Align = DataConvert.IntToAlign( reader.ReadInt32() );
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();	
		
			//--------------------------------------------
			// Text
			//--------------------------------------------
			state = reader.ReadInt32();
			for (int i = 0; i < state; i++) 
			{
				button.PropOffText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOffText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOffText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			// Four Int32s are skipped here, two more than in the earlier layouts.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			state = reader.ReadInt32();
			for(int i=0;i<state;i++)
			{
				button.PropOnText.Text[i] = StringProcess.ReadString(reader);
			}
			button.PropOnText.ForeColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackColor = DataConvert.IntToColor(reader.ReadInt32());
			button.PropOnText.BackTransparent = Convert.ToBoolean(reader.ReadInt32());
			reader.ReadInt32();
			reader.ReadInt32();

			//--------------------------------------------
			// Bmp
			//--------------------------------------------	
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
		    // Five Int32s come before the off picture, two more than in the earlier layouts.
		    button.PropOffPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			button.PropOffPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOffPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());			
			button.PropOffPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());
			// Five Int32s are skipped between the off and on pictures.
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();
			reader.ReadInt32();

			button.PropOnPicture.ImageID = UncompilerHelper.GetImage( reader.ReadInt32(),ds);
			button.PropOnPicture.SizeMode = (SizeModes)reader.ReadInt32();
			button.PropOnPicture.UseTransparent = Convert.ToBoolean(reader.ReadInt32());
			button.PropOnPicture.TransparentColor = DataConvert.IntToColor(reader.ReadInt32());

			//---------------------------------------------
			// Text Properties : font, padding
			//---------------------------------------------			
			reader.ReadInt32(); //TextPadding,int
			reader.ReadInt32(); //TextPaddingPercent,int

			// ReadMultiFont fills PropFonts directly instead of one font being applied to every
			// state.
			UncompilerHelper.ReadMultiFont(reader, button.PropFonts);

			//------------------------------------------------
			// 陰影
			//------------------------------------------------	
			button.PropShadow.IsUse = Convert.ToBoolean(reader.ReadInt32());
			button.PropShadow.ShadowColor = DataConvert.IntToColor( reader.ReadInt32() );
			button.PropShadow.Offset_X = reader.ReadInt32();
			button.PropShadow.Offset_Y = reader.ReadInt32();
			reader.ReadInt32();

			//--------------------------------------------
			// 讀取密碼權限
			//--------------------------------------------	
			button.PropAuthority = reader.ReadInt32();		
		
			//--------------------------------------------
			// Function
			//--------------------------------------------
			int count = reader.ReadInt32();
			for(int i = 0; i < count; i ++)
			{
				function = (Vallera.DalmeRio.Component.Functions)reader.ReadInt32();
				Prop_ButtonFunction btFuc = new Prop_ButtonFunction();
				btFuc.FunctionCode = function;
				btFuc.Function = Vallera.DalmeRio.Component.FunctionBuilder.CreateFunction(button,function);
				button.PropFunctions.Add(btFuc);
				btFuc.Function.Uncompiler(version,button,ds,stream);
			}

			//--------------------------------------------
			// Function
			//--------------------------------------------	
			button.PropEventTable.GetEvent("MouseDown").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);
			// The MouseUp macro follows MouseDown. The two blocks after it are read only to
			// advance the stream.
			button.PropEventTable.GetEvent("MouseUp").MacroCode = UncompilerHelper.ReadMacroData(reader,ds);			
			UncompilerHelper.ReadMacroData(reader,ds);
			UncompilerHelper.ReadMacroData(reader,ds);
		}
		
		#endregion

		#region Protected Method
		/// <summary>
		/// Supplies the SF_FunctionButton instance that OnUncompiler casts and fills.
		/// </summary>
		protected override BaseComponent OnCreateComponent()
		{
			return new SF_FunctionButton();
		}

		protected override void OnUncompiler(IProject project,BaseComponent c, DataSet ds, Stream stream, int id)
		{
			// The base class reads its own data first, so the version Int32 comes right after it
			// in the stream.
			base.OnUncompiler (project,c, ds, stream, id);
			BinaryReader reader = new BinaryReader(stream);

			int version = reader.ReadInt32();

			// 1001 uses the first reader, any other value up to 1006 (also values below 1001) uses
			// the 1002 to 1006 reader, and anything higher uses the 1007 reader.
			if(version == 1001)
				OnUncompiler_1001(project,c, ds, stream);
			else if(version <= 1006)
				OnUncompiler_1002_1006(version,project,c, ds, stream);
			else
				OnUncompiler_1007(version,project,c, ds, stream);
		}

		#endregion

		#region SF_ComponentUncompiler Member

		/// <summary>
		/// After the base step, each function in PropFunctions gets the project through
		/// UncompilerInitialCorelation, in list order.
		/// </summary>
		public override void InitialCorelation(IProject project, BaseComponent component)
		{
			base.InitialCorelation (project, component);

			SF_FunctionButton button = component as SF_FunctionButton;

			foreach (Prop_ButtonFunction function in button.PropFunctions)
			{	
				function.Function.UncompilerInitialCorelation(project);
			}
		}
		#endregion
	}
}
