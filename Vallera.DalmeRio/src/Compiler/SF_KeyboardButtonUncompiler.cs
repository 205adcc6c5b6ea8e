/*
 * Rebuilds a keyboard button from its compiled binary form. OnCreateComponent returns a fresh
 * SF_KeyboardButton, and OnUncompiler lets the base class read the common data, then reads the
 * button's own fields from the stream in one fixed order. Every read moves the stream forward, so
 * the order must match the writer's layout byte for byte. Several values are read only to skip
 * them. Loop counts index into the existing state and button-code collections, which must already
 * hold an entry for each index read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_KeyboardButtonUncompiler 的摘要描述。
	/// </summary>
	public class SF_KeyboardButtonUncompiler : SF_ComponentUncompiler
	{						
		public SF_KeyboardButtonUncompiler()
		{
			
		}

		protected override BaseComponent OnCreateComponent()
		{
			return new SF_KeyboardButton();
		}

		protected override void OnUncompiler(IProject	project,BaseComponent component,DataSet ds,Stream stream,int id)
		{
			base.OnUncompiler(project, component, ds, stream, id);
			SF_KeyboardButton button=component as SF_KeyboardButton;
			CompileReader cr=new CompileReader(stream);
			int iVersion=cr.ReadInt32();
			button.PropSurface.SurfaceType=cr.ReadInt32();
			// One count covers both colour lists: all off colours come first, then all on colours,
			// so a count of 2 reads off0, off1, on0, on1.
			int iColorCount=cr.ReadInt32();
			List<System.Drawing.Color> offColors=new List<System.Drawing.Color>();
			List<System.Drawing.Color> onColors=new List<System.Drawing.Color>();
			for(int i=0;i<iColorCount;i++)
				offColors.Add(cr.ReadColor());
			for(int i=0;i<iColorCount;i++)
				onColors.Add(cr.ReadColor());
			button.PropSurface.OffColor=offColors.ToArray();
			button.PropSurface.OnColor=onColors.ToArray();
			

			button.PropFont.Align=cr.ReadAlignment();

            //重讀4Byte
            cr.ReadInt32();
            


			// The count is reused for the state text records. Each record holds two skipped ints,
			// a string count with its strings, fore and back colours, a transparency flag, one
			// skipped int and a skipped alignment.
			iColorCount=cr.ReadInt32();
			Prop_StateItem_2 IteminState;
			for(int i=0;i<iColorCount;i++)
			{
				// This is a direct cast, so an entry that is not a Prop_StateItem_2 throws instead
				// of being skipped.
				IteminState=(Prop_StateItem_2)button.PropState.States[i];

				cr.ReadInt32();
				cr.ReadInt32();

				int textCount=cr.ReadInt32();
				for(int k=0;k<textCount;k++)
				{
					// Strings are stored by index, so Text.Text must already have room for
					// textCount items.
					IteminState.Text.Text[k]=cr.ReadString();
				}

				IteminState.Text.ForeColor=cr.ReadColor();
				IteminState.Text.BackColor=cr.ReadColor();
				IteminState.Text.BackTransparent=cr.ReadBoolean();

				cr.ReadInt32();
						
				// The state's own alignment is read only to keep the stream aligned; the button
				// alignment set earlier stays as it is.
				cr.ReadAlignment();


			}
			button.PropState.StateFormat=(StateFormats)cr.ReadInt32();
			// A second count walks the same States entries again, this time filling their value
			// range and image settings.
			iColorCount=cr.ReadInt32();
			Prop_StateItem_2 imageStateItem;                                               
			for(int i=0;i<iColorCount;i++)
			{
				imageStateItem=(Prop_StateItem_2)button.PropState.States[i];

				imageStateItem.MinValue=cr.ReadUInt32();
				imageStateItem.MaxValue=cr.ReadUInt32();

				int imageCount=cr.ReadInt32();
				for(int k=0;k<imageCount;k++)
				{
					// The data set is passed so that each stored image reference resolves to an
					// image ID.
					imageStateItem.Image.ImageID[k]=cr.ReadImageName(ds);
				}


				imageStateItem.Image.SizeMode=(SizeModes)cr.ReadInt32();
				imageStateItem.Image.UseTransparent=cr.ReadBoolean();
				imageStateItem.Image.TransparentColor=cr.ReadColor();

				cr.ReadInt32();
				
				cr.ReadAlignment();

			}
			// One skipped int comes before the font data; only Fonts[0] is rebuilt from name, size
			// and style.
			cr.ReadInt32();
			string name=cr.ReadString();
			float fontsize=cr.ReadSingle();
			System.Drawing.FontStyle fontstyle=cr.ReadFontStyle();
			button.PropFont.Fonts[0]=new System.Drawing.Font(name,fontsize,fontstyle);
			button.PropShadow.IsUse=cr.ReadBoolean();
			button.PropShadow.ShadowColor=cr.ReadColor();
			button.PropShadow.Offset_X=cr.ReadInt32();
			button.PropShadow.Offset_Y=cr.ReadInt32();

			button.PropAuthority = cr.ReadInt32();

			button.PropKeyboardButton.Type = (ButtonStateTypes)cr.ReadInt32();
			// Each button code uses five ints in this order: start value, end value, type, key
			// value and char code.
			iColorCount=cr.ReadInt32();
			for (int i=0;i<iColorCount;i++)
			{
				Prop_ButtonCode PropButtonCode = button.PropKeyboardButton.ButtonCode[i];

				PropButtonCode.StartValue =  cr.ReadInt32();
				PropButtonCode.EndValue =  cr.ReadInt32();
				PropButtonCode.Type =(ButtonTypes)cr.ReadInt32();
				PropButtonCode.KeyValue =  cr.ReadInt32();
				PropButtonCode.CharCode =  cr.ReadInt32();

			}


			// The MouseDown macro comes before MouseUp in the stream, so swapping these two lines
			// would give each event the other's macro.
			button.PropEventTable.GetEvent("MouseDown").MacroCode=cr.ReadMacro(ds);
			button.PropEventTable.GetEvent("MouseUp").MacroCode=cr.ReadMacro(ds);
		}									
	}
}
