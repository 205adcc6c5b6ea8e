/*
 * Writes a keyboard button to a binary stream. The base compiler writes the shared data first,
 * then Compiler writes the version, surface colors, alignment, text states, image states, one
 * font, shadow, authority, button type with its key codes, and the MouseDown and MouseUp macros.
 * For a Single button type, only the first state and the first button code are written, with a
 * count of 1; otherwise every entry is written. The write order is the file layout, so any reader
 * depends on it.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_KeyboardButtonCompiler : SF_ComponentCompiler
	{
		const int Version=1000;
		const int ID=85;

        /// <summary>
        /// Writes one state's value range, DataLength image ids, size mode, transparency and
        /// alignment; callers pass 1 for a single-state button or the state count otherwise, so
        /// ImageID needs at least that many entries.
        /// </summary>
        private void WriteImageList(BaseComponent component, CompileWriter writer, DataSet ds, Prop_StateItem_2 item, ContentAlignment Align, int DataLength)
		{
			writer.Write((int)item.MinValue);
			writer.Write((int)item.MaxValue);

			writer.Write(DataLength);
			for(int i=0;i<DataLength;i++)
			{
                writer.WriteImage(component, item.Image.ImageID[i], ds);
            }
			
			writer.Write((int)item.Image.SizeMode);
			writer.Write(item.Image.UseTransparent);
			writer.Write(item.Image.TransparentColor);
			writer.Write(0);   //HasMacro

			writer.WriteAlignment(Align);
		}

		/// <summary>
		/// Writes one state's text in the same shape as WriteImageList, with DataLength strings in
		/// place of image ids and text colors in place of picture settings.
		/// </summary>
		private void WriteTextList(CompileWriter writer, Prop_StateItem_2 item, ContentAlignment Align, int DataLength)
		{
			writer.Write((int)item.MinValue);
			writer.Write((int)item.MaxValue);
			
			writer.Write(DataLength);
			for(int i=0;i<DataLength;i++ )
			{
				writer.Write(item.Text.Text[i]);
			}

			writer.Write(item.Text.ForeColor);
			writer.Write(item.Text.BackColor);
			writer.Write(item.Text.BackTransparent);
			writer.Write(0);   //HasMacro

			writer.WriteAlignment(Align);
		}

		/// <summary>
		/// Writes the five fields of one key code in this fixed order.
		/// </summary>
		private void WriteButtonCode(CompileWriter writer, Prop_ButtonCode code)
		{
			writer.Write(code.StartValue);
			writer.Write(code.EndValue);
			writer.Write((int)code.Type);
			writer.Write(code.KeyValue);
			writer.Write(code.CharCode);
		}

		public override int GetObjectID(BaseComponent c)
		{
			return ID;
		}

		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			SF_KeyboardButton kb=c as SF_KeyboardButton;

			CompileWriter writer=new CompileWriter(stream);
			writer.Write(Version);

			//surface
			writer.Write(kb.PropSurface.SurfaceType);
			// Only the OffColor length is written, so a reader that uses it for both arrays stays
			// aligned only if OnColor has the same number of entries.
			writer.Write(kb.PropSurface.OffColor.Length);
			foreach(Color color in kb.PropSurface.OffColor)
				writer.Write(color);
			foreach(Color color in kb.PropSurface.OnColor)
				writer.Write(color);
		
			//align
			writer.WriteAlignment( kb.PropFont.Align );
		
			//text state
			writer.Write((int)kb.PropState.StateFormat);
			// A Single button writes a count of 1 and only States[0], even when more states exist.
			if( kb.PropKeyboardButton.Type==ButtonStateTypes.Single )
			{
				writer.Write(1);
                Prop_StateItem_2 kbItem = (Prop_StateItem_2)kb.PropState.States[0];
                WriteTextList(writer, kbItem, kb.PropFont.Align, 1);
            }
			else
			{
				writer.Write( kb.PropState.States.Count );
                foreach (Prop_StateItem_2 item in kb.PropState.States)
                    WriteTextList(writer, item, kb.PropFont.Align, kb.PropState.States.Count);
            }

			//image state
			writer.Write((int)kb.PropState.StateFormat);

            // The image section follows the same single or multi rule as the text section, so both
            // sections have the same count.
            if (kb.PropKeyboardButton.Type == ButtonStateTypes.Single)
            {
                writer.Write(1);
                Prop_StateItem_2 kbItem = (Prop_StateItem_2)kb.PropState.States[0];
                WriteImageList(c, writer, resData, kbItem, kb.PropFont.Align, 1);
            }
            else
            {
                writer.Write(kb.PropState.States.Count);
                foreach (Prop_StateItem_2 item in kb.PropState.States)
                    WriteImageList(c, writer, resData, item, kb.PropFont.Align, kb.PropState.States.Count);
            }

			//font
			Font myFont = kb.PropFont.Fonts[0];
			// The font count is fixed at 1, and only Fonts[0] is written.
			writer.Write(1);
			writer.Write(myFont.Name);
			writer.Write(myFont.Size);
			writer.WriteFontStyle(myFont.Style);

			//Shadow
			writer.Write(kb.PropShadow.IsUse);
			writer.Write(kb.PropShadow.ShadowColor);
			writer.Write(kb.PropShadow.Offset_X);
			writer.Write(kb.PropShadow.Offset_Y);
			
			//property
			writer.Write(kb.PropAuthority);
			// The type is written before the codes; a Single type is followed by a count of 1 and
			// ButtonCode[0] only.
			writer.Write((int)kb.PropKeyboardButton.Type);	//kb button type
			if( kb.PropKeyboardButton.Type==ButtonStateTypes.Single )
			{
				writer.Write(1);
				Prop_ButtonCode bc=(Prop_ButtonCode)kb.PropKeyboardButton.ButtonCode[0];
				WriteButtonCode(writer, bc);
			}
			else
			{
				writer.Write(kb.PropKeyboardButton.ButtonCode.Length);
				foreach(Prop_ButtonCode bc in kb.PropKeyboardButton.ButtonCode)
					WriteButtonCode(writer, bc);
			}

			//event
			writer.WriteMacro(resData, kb.PropEventTable.GetEvent("MouseDown").MacroCode);
			// MouseUp is written after MouseDown, and readers depend on that order.
			writer.WriteMacro(resData, kb.PropEventTable.GetEvent("MouseUp").MacroCode);
		}
	}
}
