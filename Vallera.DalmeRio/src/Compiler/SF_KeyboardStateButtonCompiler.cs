/*
 * Serialises a keyboard state button into a binary stream, after the base component data. It
 * writes a version number, surface colours, alignment, a text block and an image block for the
 * states, one font, shadow settings, authority, button-type settings and the MouseDown and MouseUp
 * macros. Compiler runs the sequence and passes each state item to WriteTextList and
 * WriteImageList. Those two share one record layout: the range, count-prefixed entries, styling, a
 * zero field and the alignment. SF_KeyboardStateButtonUncompiler reads the fields back in this
 * same order, so a change to the order here needs a matching change there.
 */
using System;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_KeyboardStateButtonCompiler에 대한 요약 설명입니다.
	/// </summary>
	public class SF_KeyboardStateButtonCompiler : SF_ComponentCompiler
	{
        /// <summary>
        /// Format version written first after the base data; the uncompiler reads it back but no
        /// field depends on it.
        /// </summary>
        private const int Version = 1000;
        private const int ID = 86;

		public SF_KeyboardStateButtonCompiler()
			: base()
		{

		}
        /// <summary>
        /// Writes one state's image record: the range as ints, DataLength image references taken
        /// from ImageID starting at index 0, then size mode, transparency settings, a zero
        /// placeholder and the alignment. ImageID must hold at least DataLength entries.
        /// </summary>
        private void WriteImageList(BaseComponent component, CompileWriter writer, System.Data.DataSet ds, Prop_StateItem_2 item, System.Drawing.ContentAlignment Align, int DataLength)
        {
            // MinValue and MaxValue are cast to int, and the uncompiler casts them back to uint.
            // Under the default unchecked context the bit pattern survives, so 4294967295 travels
            // as -1 and returns unchanged.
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

            // Constant zero field that the reader consumes into an unused local; it only keeps
            // both sides in step.
            writer.Write(0);
            writer.WriteAlignment(Align);
        }

        /// <summary>
        /// Same record layout as WriteImageList, but with text strings and text colours. The
        /// uncompiler discards this record's range values and applies the ones from the image
        /// record.
        /// </summary>
        private void WriteTextList(CompileWriter writer, Prop_StateItem_2 item, System.Drawing.ContentAlignment Align, int DataLength)
        {
            writer.Write((int)item.MinValue);
            writer.Write((int)item.MaxValue);

            writer.Write(DataLength);


            for(int i=0;i<DataLength;i++)
            {
                writer.Write(item.Text.Text[i]);
            }
            writer.Write(item.Text.ForeColor);
            writer.Write(item.Text.BackColor);
            writer.Write(item.Text.BackTransparent);

            writer.Write(0);
            writer.WriteAlignment(Align);	
        }

        public override int GetObjectID(BaseComponent c)
        {
            return (int)SF_KeyboardStateButtonCompiler.ID;
        }
        
        public override void Compiler(BaseComponent c, System.Data.DataSet resData, Stream stream)
		{
            // Base data goes first on the same stream, and this component's fields follow directly
            // after it.
            base.Compiler (c, resData, stream);

            // c must be an SF_KeyboardStateButton; any other type makes kb null, and the first
            // property access then throws.
            SF_KeyboardStateButton kb = c as SF_KeyboardStateButton;

            CompileWriter writer = new CompileWriter(stream);

            writer.Write(SF_KeyboardStateButtonCompiler.Version);

            writer.Write(kb.PropSurface.SurfaceType);

            // Only the OffColor length is written, and the reader sizes OnColor from the same
            // count. Both arrays must therefore be the same length: 3 off colours require exactly
            // 3 on colours.
            writer.Write(kb.PropSurface.OffColor.Length);
            foreach (System.Drawing.Color color in kb.PropSurface.OffColor)
            {
                writer.Write(color);
            }
            foreach (System.Drawing.Color color in kb.PropSurface.OnColor)
            {
                writer.Write(color);
            }

            writer.WriteAlignment(kb.PropFont.Align);

            // StateFormat is written before both the text block and the image block; the reader
            // discards the first copy and applies the second.
            writer.Write((int)kb.PropState.StateFormat);
            
            // Single mode writes one record from States[0] with one entry. Otherwise every state
            // writes a record, and each record lists as many entries as there are states, so 4
            // states give 4 records of 4 texts each.
            if (kb.PropKeyBoardStateButton.Type == ButtonStateTypes.Single)
            {
                writer.Write(1);
                Prop_StateItem_2 item = (Prop_StateItem_2)kb.PropState.States[0];
                WriteTextList(writer, item, kb.PropFont.Align, 1);
            }
            else
            {
                writer.Write(kb.PropState.States.Count);
                foreach (Prop_StateItem_2 item in kb.PropState.States)
                {
                    WriteTextList(writer, item, kb.PropFont.Align, kb.PropState.States.Count);
                }
            }

            writer.Write((int)kb.PropState.StateFormat);
            if (kb.PropKeyBoardStateButton.Type == ButtonStateTypes.Single)
            {
                writer.Write(1);
                Prop_StateItem_2 item = (Prop_StateItem_2)kb.PropState.States[0];

                WriteImageList(c, writer, resData, item, kb.PropFont.Align, 1);
            }
            else
            {
                writer.Write(kb.PropState.States.Count);
                foreach (Prop_StateItem_2 item in kb.PropState.States)
                {
                    WriteImageList(c, writer, resData, item, kb.PropFont.Align, kb.PropState.States.Count);
                }
            }
            
            // Only the first font is stored, preceded by a count of 1.
            System.Drawing.Font font = kb.PropFont.Fonts[0];
            writer.Write(1);
            writer.Write(font.Name);
            writer.Write(font.Size);
            writer.WriteFontStyle(font.Style);

            writer.Write(kb.PropShadow.IsUse);
            writer.Write(kb.PropShadow.ShadowColor);
            writer.Write(kb.PropShadow.Offset_X);
            writer.Write(kb.PropShadow.Offset_Y);

            writer.Write(kb.PropAuthority);            
            writer.Write((int)kb.PropKeyBoardStateButton.Type);
            // The uncompiler reads StateCount back only to keep its position in the stream.
            writer.Write(kb.PropKeyBoardStateButton.StateCount);
            writer.Write(kb.PropKeyBoardStateButton.ChangeState);

            // MouseDown is written before MouseUp; the reader expects this order.
            writer.WriteMacro(resData, kb.PropEventTable.GetEvent("MouseDown").MacroCode);
            writer.WriteMacro(resData, kb.PropEventTable.GetEvent("MouseUp").MacroCode);
		}
	}
}
