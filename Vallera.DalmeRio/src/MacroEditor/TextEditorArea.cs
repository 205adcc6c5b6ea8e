/*
 * Provides a multiline, non-wrapping TextBox for editing macros that inserts text at the caret and
 * reports the caret's 1-based row and column.
 */
using System;
using System.Windows.Forms;
using Win32;

namespace Vallera.DalmeRio.MacroEditor
{
	public class TextEditorArea: System.Windows.Forms.TextBox
	{
		private const int EM_LINEINDEX = 0xBB;
		private const int EM_LINEFROMCHAR = 0xC9;

		public TextEditorArea()
		{
			this.Multiline = true;
			this.ScrollBars = ScrollBars.Both;
			this.AcceptsReturn = true;
			this.WordWrap = false;
			this.AcceptsTab = true;
			
		}
		public void InsertCommand(string text)
		{
			this.SelectedText = text;
		}
		public void InsertVariable(string text)
		{
			this.SelectedText = text;
		}
		/// <summary>
		/// With -1, EM_LINEFROMCHAR returns the zero-based line holding the caret, or the start of
		/// the selection. Adding 1 makes it 1-based.
		/// </summary>
		public int GetRowCount()
		{
			// Get current row
			return (int)User.SendMessage(this.Handle, EM_LINEFROMCHAR,-1, IntPtr.Zero)+1; 
		}
		/// <summary>
		/// Subtracts the character index where the caret's line begins from SelectionStart. For
		/// example, with the caret at index 7 on a line that starts at 5, this gives 7 - 5 + 1 = 3.
		/// </summary>
		public int GetColCount()
		{
			// Get current column
			return (int)this.SelectionStart - (int)User.SendMessage(this.Handle, EM_LINEINDEX, -1, IntPtr.Zero)+1; 
		}
	}
}
