/*
 * Edits a CycleData in a small fixed dialog. The fields are loaded in the constructor and written
 * back only when OK is pressed with a non-blank name, so Cancel leaves the data unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Dialog for one update cycle: name, cycle time (ms) and comment. OK writes them into the
	/// given CycleData.
	/// </summary>
	public class CycleEdit : DevExpress.XtraEditors.XtraForm
	{
		private CycleData _data;
		private TextBox txtName = new TextBox();
		private NumericUpDown nudTime = new NumericUpDown();
		private TextBox txtComment = new TextBox();

		public CycleEdit(CycleData data)
		{
			_data = data;
			this.Text = "Cycle Time";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 130);
			AddRow("Name", txtName, 10);
			AddRow("Cycle (ms)", nudTime, 38);
			AddRow("Comment", txtComment, 66);
			nudTime.Minimum = 1;
			nudTime.Maximum = 3600000;
			txtName.Text = data.Name;
			// Clamps the stored time into 1..3600000 before assigning it, because NumericUpDown
			// throws on out-of-range values. For example, a stored 0 shows as 1.
			nudTime.Value = Math.Max(nudTime.Minimum, Math.Min(nudTime.Maximum, data.CycleTime));
			txtComment.Text = data.Commentaries;
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(164, 98, 75, 23);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(245, 98, 75, 23);
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		private void AddRow(string caption, Control editor, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.SetBounds(10, top + 3, 90, 20);
			editor.SetBounds(104, top, 216, 20);
			this.Controls.Add(label);
			this.Controls.Add(editor);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// A blank name leaves the dialog open. OK is the AcceptButton, so pressing Enter
			// behaves the same way.
			if (txtName.Text.Trim().Length == 0) return;
			_data.Name = txtName.Text.Trim();
			// The cast stays in range because the control holds its value between 1 and 3600000.
			_data.CycleTime = (uint)nudTime.Value;
			_data.Commentaries = txtComment.Text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
