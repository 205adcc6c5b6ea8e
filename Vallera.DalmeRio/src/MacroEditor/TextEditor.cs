using System;
using System.Windows.Forms;

namespace Vallera.DalmeRio.MacroEditor
{
	/// <summary>
	/// Macro text editor: a TextEditorArea filling the control, with the caret row and column and
	/// an event on every text change.
	/// </summary>
	public class TextEditor : DevExpress.XtraEditors.XtraUserControl
	{
		private TextEditorArea textArea;

		/// <summary>
		/// Raised whenever the macro text changes.
		/// </summary>
		public event EventHandler MacroTextChanged;

		public TextEditor()
		{
			this.textArea = new TextEditorArea();
			this.textArea.Dock = DockStyle.Fill;
			this.textArea.Name = "textArea";
			this.textArea.TextChanged += new EventHandler(textArea_TextChanged);
			this.textArea.Click += new EventHandler(textArea_Click);
			this.Controls.Add(this.textArea);
		}

		public override string Text
		{
			get { return this.textArea.Text; }
			set { this.textArea.Text = value; }
		}

		/// <summary>
		/// Line of the caret, from 1.
		/// </summary>
		public int RowCount
		{
			get { return this.textArea.GetRowCount(); }
		}

		/// <summary>
		/// Column of the caret, from 1.
		/// </summary>
		public int ColCount
		{
			get { return this.textArea.GetColCount(); }
		}

		/// <summary>
		/// Replaces the selection (or inserts at the caret) with the text.
		/// </summary>
		public void InsertVariable(string text)
		{
			this.textArea.InsertVariable(text);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.textArea.Focus();
		}

		private void textArea_TextChanged(object sender, EventArgs e)
		{
			if (MacroTextChanged != null) MacroTextChanged(this, e);
		}

		private void textArea_Click(object sender, EventArgs e)
		{
			this.OnClick(e);
		}
	}
}
