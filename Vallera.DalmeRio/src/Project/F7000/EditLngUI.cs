/*
 * Shows one LngItem's settings in a small fixed dialog and copies them to the item and the
 * LanguageManager only when OK is pressed; Cancel leaves both as they were. A font picked with the
 * font button is held in _font until then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Edits one language: name, font, decimal point, whether it can be switched to, and whether
	/// it is the default language.
	/// </summary>
	public class EditLngUI : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private LngItem _item;
		private LanguageManager _lm;
		private TextBox txtName = new TextBox();
		private Button btnFont = new Button();
		private TextBox txtPoint = new TextBox();
		private CheckBox chkEnabled = new CheckBox();
		private CheckBox chkDefault = new CheckBox();
		private Font _font;

		public EditLngUI(IProject project, LngItem item)
		{
			_project = project;
			_item = item;
			// The LanguageManager holds the default-language ID, which the Default checkbox reads
			// here and ok_Click writes.
			_lm = (LanguageManager)project.GetManager("LanguageManager");
			_font = item.LngFont;
			this.Text = "Edit Language";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 186);
			AddRow("Name", txtName, 10);
			AddRow("Font", btnFont, 38);
			AddRow("Decimal point", txtPoint, 66);
			chkEnabled.Text = "Enabled";
			chkEnabled.SetBounds(104, 94, 216, 20);
			chkDefault.Text = "Default language";
			chkDefault.SetBounds(104, 120, 216, 20);
			this.Controls.Add(chkEnabled);
			this.Controls.Add(chkDefault);
			txtName.Text = item.Name;
			btnFont.Text = item.FontString();
			btnFont.Click += new EventHandler(btnFont_Click);
			txtPoint.Text = item.PointStyle;
			chkEnabled.Checked = item.Enabled;
			// Checked only when this item's ID is the manager's current default.
			chkDefault.Checked = _lm.DefaultLng == item.ID;
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(164, 154, 75, 23);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(245, 154, 75, 23);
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
			editor.SetBounds(104, top, 216, 22);
			this.Controls.Add(label);
			this.Controls.Add(editor);
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			FontDialog dialog = new FontDialog();
			dialog.Font = _font;
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			// Only the held font and the button text change here; the item keeps its old font
			// until OK.
			_font = dialog.Font;
			btnFont.Text = _font.Name + " , " + _font.Size;
		}

		private void ok_Click(object sender, EventArgs e)
		{
			_item.Name = txtName.Text.Trim();
			_item.LngFont = _font;
			// An empty decimal point falls back to "."; the name is trimmed and is stored even if
			// that leaves it empty.
			_item.PointStyle = txtPoint.Text.Length == 0 ? "." : txtPoint.Text;
			_item.Enabled = chkEnabled.Checked;
			// Checking the box makes this item the default; clearing it does not unset a default
			// that was this item, so the manager keeps it.
			if (chkDefault.Checked) _lm.DefaultLng = _item.ID;
			// Marks the project as changed so it counts as unsaved.
			_project.ProjectSaved = false;
			this.DialogResult = DialogResult.OK;
		}
	}
}
