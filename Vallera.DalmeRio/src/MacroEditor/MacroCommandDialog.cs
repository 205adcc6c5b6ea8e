/*
 * Collects one macro command line in a text box and hands it out through the InsertMacroSyntax
 * event. Insert, or Enter since it is the accept button, trims the text, raises the event with CR
 * LF appended and clears the box. The form stays open for the next line, and only Close closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.MacroEditor
{
	/// <summary>
	/// Modeless dialog in which one macro command line is written; Insert hands it to the editor
	/// through InsertMacroSyntax.
	/// </summary>
	public class MacroCommandDialog : DevExpress.XtraEditors.XtraForm
	{
		private TextBox commandText;
		private Button btnInsert;
		private Button btnClose;

		/// <summary>
		/// Raised with the command text when Insert is pressed.
		/// </summary>
		public event MacroChangedEventHandler InsertMacroSyntax;

		public MacroCommandDialog()
		{
			this.commandText = new TextBox();
			this.btnInsert = new Button();
			this.btnClose = new Button();
			this.SuspendLayout();
			this.commandText.Font = new Font("Courier New", 8.25F);
			this.commandText.Location = new Point(8, 8);
			this.commandText.Size = new Size(376, 20);
			this.commandText.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			this.btnInsert.Text = "Insert";
			this.btnInsert.Location = new Point(228, 36);
			this.btnInsert.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnInsert.Click += new EventHandler(btnInsert_Click);
			this.btnClose.Text = "Close";
			this.btnClose.Location = new Point(309, 36);
			this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			this.btnClose.Click += new EventHandler(btnClose_Click);
			this.AcceptButton = this.btnInsert;
			this.ClientSize = new Size(392, 68);
			this.Controls.Add(this.commandText);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.Text = "Macro Command";
			this.ResumeLayout(false);
		}

		private void btnInsert_Click(object sender, EventArgs e)
		{
			string text = this.commandText.Text.Trim();
			// Blank or whitespace-only input raises nothing and leaves the box as it is.
			if (text.Length == 0) return;
			// The appended CR LF ends the line, so successive inserts land on separate lines. With
			// no handler attached nothing is raised, but the box is still cleared.
			if (InsertMacroSyntax != null) InsertMacroSyntax(this, text + "\r\n");
			this.commandText.Clear();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
