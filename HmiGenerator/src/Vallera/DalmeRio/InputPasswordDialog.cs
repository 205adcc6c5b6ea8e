/*
 * Modal password check for opening a project. The caller sets Password to the project's password
 * and shows the dialog. OK compares the typed text with it and closes with DialogResult.OK only on
 * an exact match; otherwise it shows an error and stays open. Cancel closes without checking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Asks for a project's open password. Password is the one the project holds; the dialog
	/// closes with OK only when the typed password matches it, Cancel leaves it unopened.
	/// </summary>
	public class InputPasswordDialog : XtraForm
	{
		private Label label1;
		private TextBox textBox1;
		private Button buttonOK;
		private Button buttonCancel;
		/// <summary>
		/// Never null; it starts as "", so a dialog shown without setting Password accepts only an
		/// empty entry.
		/// </summary>
		private string _password = "";

		public InputPasswordDialog()
		{
			this.label1 = new Label();
			this.textBox1 = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.label1.Text = "Password:";
			this.label1.Location = new Point(12, 12);
			this.label1.Size = new Size(260, 20);
			this.textBox1.Location = new Point(12, 36);
			this.textBox1.Size = new Size(260, 21);
			// Masks the typed characters with the system password character.
			this.textBox1.UseSystemPasswordChar = true;
			this.buttonOK.Text = "OK";
			this.buttonOK.Location = new Point(116, 70);
			this.buttonOK.Click += new EventHandler(buttonOK_Click);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Location = new Point(197, 70);
			// Cancel closes through DialogResult with no check, leaving the result as Cancel.
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(284, 105);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Password";
			this.ResumeLayout(false);
		}

		public string Password
		{
			get { return _password; }
			// Null is stored as "", so the comparison in the OK handler always has a string to
			// compare against.
			set { _password = (value == null) ? "" : value; }
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The comparison is exact and ordinal, with no trimming or case folding, so "Abc" does
			// not match "abc".
			if (textBox1.Text != _password)
			{
				XtraMessageBox.Show(this, "The password is incorrect!", "Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Selecting the wrong text lets the next keystrokes replace it while the dialog
				// stays open.
				textBox1.SelectAll();
				textBox1.Focus();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
