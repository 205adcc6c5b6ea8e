/*
 * Modal prompt for a single line of text. The caller sets the title, the Caption prompt and an
 * optional starting Value, shows the form, and reads Value back after OK. AcceptNull controls
 * whether OK may close with blank text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Asks for one line of text (e.g. a catalog name): Text is the title, Caption the prompt and
	/// Value the text, given and returned. With AcceptNull false, OK needs a non-empty text.
	/// </summary>
	public class InputTextDialog : XtraForm
	{
		private Label labelCaption;
		private TextBox textBox1;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Defaults to true, so blank text is accepted unless the caller turns this off.
		/// </summary>
		private bool _acceptNull = true;

		public InputTextDialog()
		{
			this.labelCaption = new Label();
			this.textBox1 = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelCaption.Location = new Point(12, 12);
			this.labelCaption.Size = new Size(296, 20);
			this.textBox1.Location = new Point(12, 36);
			this.textBox1.Size = new Size(296, 21);
			this.buttonOK.Text = "OK";
			this.buttonOK.Location = new Point(152, 70);
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Location = new Point(233, 70);
			// Cancel closes through DialogResult without any check.
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(320, 105);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		public string Caption
		{
			get { return labelCaption.Text; }
			set { labelCaption.Text = value; }
		}

		public string Value
		{
			get { return textBox1.Text; }
			// Setting Value before showing the dialog pre-fills the box. The same property returns
			// whatever is in the box afterwards.
			set { textBox1.Text = value; }
		}

		public bool AcceptNull
		{
			get { return _acceptNull; }
			set { _acceptNull = value; }
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Trim makes whitespace-only text count as blank, so "   " is refused when AcceptNull
			// is false. The returned Value is not trimmed, so " a " comes back with its spaces.
			if (!_acceptNull && textBox1.Text.Trim() == "")
			{
				textBox1.Focus();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
