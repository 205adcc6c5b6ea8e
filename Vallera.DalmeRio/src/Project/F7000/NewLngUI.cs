/*
 * Builds a modal dialog that creates one language entry for the slot number given to the
 * constructor, from a chosen preset, a typed name and an existing language whose texts are copied.
 * The constructor lays out three labelled rows and the buttons, then fills both lists from the
 * project's LanguageManager. Only the OK handler writes anything: it builds the entry and passes
 * it to AddLangage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Adds a language in an empty slot: the preset language, its name and the language whose
	/// texts the new one starts from.
	/// </summary>
	public class NewLngUI : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private int _id;
		private LanguageManager _lm;
		private ComboBox cbPreset = new ComboBox();
		private ComboBox cbReference = new ComboBox();
		private TextBox txtName = new TextBox();

		public NewLngUI(IProject project, int id)
		{
			_project = project;
			_id = id;
			// The manager is fetched once here and used both to fill the lists and, on OK, to add
			// the language.
			_lm = (LanguageManager)project.GetManager("LanguageManager");
			this.Text = "New Language";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 130);
			AddRow("Language", cbPreset, 10);
			AddRow("Name", txtName, 38);
			AddRow("Copy texts of", cbReference, 66);
			cbPreset.DropDownStyle = ComboBoxStyle.DropDownList;
			cbReference.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (LngPreset p in _lm.PresetManager.GetAllPreset()) cbPreset.Items.Add(p);
			foreach (LngItem item in _lm.GetAllLngItem()) cbReference.Items.Add(item);
			if (cbPreset.Items.Count > 0) cbPreset.SelectedIndex = 0;
			if (cbReference.Items.Count > 0) cbReference.SelectedIndex = 0;
			// The default name comes from the slot number, e.g. slot 3 gives "Language 3".
			txtName.Text = "Language " + id.ToString();
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(164, 98, 75, 23);
			// OK has no DialogResult of its own, so the dialog stays open until ok_Click sets one,
			// while cancel closes through its DialogResult.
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
			// The label sits 3 pixels lower than its editor so the texts line up; editors run from
			// x 104 to 320, inside the 330-wide client area.
			label.SetBounds(10, top + 3, 90, 20);
			editor.SetBounds(104, top, 216, 20);
			this.Controls.Add(label);
			this.Controls.Add(editor);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			LngPreset preset = cbPreset.SelectedItem as LngPreset;
			// Without a preset nothing is added and the dialog stays open.
			if (preset == null) return;
			LngItem item = new LngItem(_lm.PresetManager);
			item.ID = _id;
			item.LngID = preset.ID;
			item.Name = txtName.Text.Trim();
			if (preset.OriginFont != null) item.LngFont = preset.OriginFont;
			item.PointStyle = preset.PointStyle;
			LngItem reference = cbReference.SelectedItem as LngItem;
			// When no language is selected to copy from, the new slot's own ID is passed as the
			// reference.
			_lm.AddLangage(_id, reference == null ? _id : reference.ID, item);
			this.DialogResult = DialogResult.OK;
		}
	}
}
