/*
 * Writes a frame screen's compiled record into a binary stream, directly after whatever the base
 * compiler writes for the same component. GetObjectID chooses the object ID from the screen type.
 * Compiler writes a fixed common header, then a tail that depends on the screen type. Dialog and
 * BaseScreen frames each get their own tail, and any other screen type ends after the header. The
 * order of the writes is the record layout.
 */
using System;
using System.Data;
using System.IO;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_FrameCompiler : BaseComponentCompiler
	{
		private SF_Frame _component;
		public SF_FrameCompiler()
		{
		}
		/// <summary>
		/// Dialog screens get 21 and every other screen type gets 65.
		/// </summary>
		public override int GetObjectID(BaseComponent c)
		{
			BaseScreen screen=c as BaseScreen;
			if(screen.ScreenType==ScreenTypes.Dialog)
				return 21;
			else
				return 65;
		}
		public override void Compiler(BaseComponent c,DataSet resData ,Stream stream)
		{
			// The base record goes out first, so everything below follows it in the same stream.
			base.Compiler(c,resData,stream);
			BinaryWriter writer=new BinaryWriter(stream);
			_component=c as SF_Frame;
			// Twenty-one Int32 zeros come first, 84 bytes in all, because BinaryWriter.Write(int)
			// emits four little-endian bytes each.
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(DataConvert.ColorToInt(_component.BackColor));
			// Visible is stored as an Int32 of 1 or 0.
			writer.Write(Convert.ToInt32(_component.Visible));
			
            writer.Write(1);
            writer.Write(0);
			// The dialog tail holds only the page code and the two macro blocks, Enter before
			// Leave, and then returns.
			if(_component.ScreenType==ScreenTypes.Dialog)
			{
				writer.Write(1001);
				writer.Write(_component.PageCode);
				CompilerHelper.WriterMacroData(_component.PropEventTable.GetEvent("Enter").MacroCode,writer,resData);
				CompilerHelper.WriterMacroData(_component.PropEventTable.GetEvent("Leave").MacroCode,writer,resData);
				return;
			}
			// A frame of any other screen type gets no tail and ends with the two Int32 values
			// written above.
			if(_component.ScreenType==ScreenTypes.BaseScreen)
			{
				writer.Write(1001);
				writer.Write(_component.PageCode);
				writer.Write(DataConvert.ColorToInt(_component.Captions.BackColor));
				// BackColor appears here a second time; it was already written in the common
				// header.
				writer.Write(DataConvert.ColorToInt(_component.BackColor));

				writer.Write(_component.TitleButtons);
				writer.Write(DataConvert.ColorToInt(_component.Captions.ForeColor));
				CompilerHelper.WriterMultiText(writer,resData,_component.Captions);
				CompilerHelper.WriterMultiFont(writer,resData,_component.PropFonts);
				writer.Write(_component.TitleHeight);
				writer.Write(Convert.ToInt32(_component.ShowTitle));
				// In this tail the macro blocks come after the captions, fonts and title fields,
				// and before the start position mode and its X and Y.
				CompilerHelper.WriterMacroData(_component.PropEventTable.GetEvent("Enter").MacroCode,writer,resData);
				CompilerHelper.WriterMacroData(_component.PropEventTable.GetEvent("Leave").MacroCode,writer,resData);
				writer.Write((int)_component.StartPositionMode);
				writer.Write(_component.StartPosition.X);
				writer.Write(_component.StartPosition.Y);
			}
		}
	}
}
