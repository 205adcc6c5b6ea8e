/*
 * Builds a modal form for the designer's own settings. The constructor lays out the rows, then
 * fills each editor from PropertyService, falling back to the default when a key is unset. OK
 * writes back through SetIfChanged only the values that differ from what the service reports, so
 * unchanged keys are never rewritten. Cancel closes without touching the service.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Dialogue
{
	/// <summary>
	/// The designer's own settings (PropertyService, saved in Config.dat): grid size and hints of
	/// the design surface, window style and system font. OK writes the changed values; the
	/// windows follow them through PropertyChanged.
	/// </summary>
	public class SoftwareSettingDialog : XtraForm
	{
		private NumericUpDown _gridWidth = new NumericUpDown();
		private NumericUpDown _gridHeight = new NumericUpDown();
		private CheckBox _displayHint = new CheckBox();
		private ComboBox _style = new ComboBox();
		private ComboBox _font = new ComboBox();

		public SoftwareSettingDialog()
		{
			this.Text = "Software Setting";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(320, 210);

			AddRow("Grid width", _gridWidth, 12);
			AddRow("Grid height", _gridHeight, 42);
			AddRow("Window style", _style, 72);
			AddRow("System font", _font, 102);
			// The 1..100 range must be set before the values are loaded at the end of the
			// constructor.
			_gridWidth.Minimum = _gridHeight.Minimum = 1;
			_gridWidth.Maximum = _gridHeight.Maximum = 100;
			_style.DropDownStyle = ComboBoxStyle.DropDownList;
			_style.Items.AddRange(new object[] { "SDI", "MDI" });
			_font.DropDownStyle = ComboBoxStyle.DropDownList;
			// The list holds the installed font families, so a stored name is selectable only if
			// that family exists on this machine.
			foreach (FontFamily family in FontFamily.Families)
				_font.Items.Add(family.Name);

			_displayHint.Text = "Show hints on the design surface";
			_displayHint.Location = new Point(12, 134);
			_displayHint.Width = 290;
			this.Controls.Add(_displayHint);

			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(144, 172);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.Location = new Point(232, 172);
			// Cancel closes through DialogResult alone and writes nothing.
			cancel.DialogResult = DialogResult.Cancel;
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.AcceptButton = ok;
			this.CancelButton = cancel;

			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			// The stored size is clamped first because NumericUpDown.Value throws outside
			// Minimum..Maximum. For example, a stored 0 shows as 1 and a stored 150 shows as 100.
			// The stored value must be a boxed int, or the cast throws.
			_gridWidth.Value = Math.Max(1, Math.Min(100, (int)ps.GetProperty("DesignSurface_GridSize_Width", 8)));
			_gridHeight.Value = Math.Max(1, Math.Min(100, (int)ps.GetProperty("DesignSurface_GridSize_Height", 8)));
			_displayHint.Checked = Convert.ToBoolean(ps.GetProperty("DesignSurface_DisplayHint", true));
			// If the stored name is not in the list, the combo is left with no selection, and OK
			// then skips that key.
			_style.SelectedItem = (string)ps.GetProperty("WorkbenchStyle", "SDI");
			_font.SelectedItem = (string)ps.GetProperty("SystemFontName", "Tahoma");
		}

		/// <summary>
		/// Labels start at x 12 and are 100 wide. Editors start at x 120 and are 188 wide, so they
		/// end at 308, inside the 320-wide client area. The label sits 3 pixels lower so its text
		/// lines up with the editor.
		/// </summary>
		private void AddRow(string caption, Control editor, int top)
		{
			Label label = new Label();
			label.Text = caption;
			label.Location = new Point(12, top + 3);
			label.Width = 100;
			editor.Location = new Point(120, top);
			editor.Width = 188;
			this.Controls.Add(label);
			this.Controls.Add(editor);
		}

		/// <summary>
		/// Writes only the values that changed, so unchanged settings raise no PropertyChanged.
		/// </summary>
		private void ok_Click(object sender, EventArgs e)
		{
			PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
			SetIfChanged(ps, "DesignSurface_GridSize_Width", (int)_gridWidth.Value, 8);
			SetIfChanged(ps, "DesignSurface_GridSize_Height", (int)_gridHeight.Value, 8);
			SetIfChanged(ps, "DesignSurface_DisplayHint", _displayHint.Checked, true);
			// A null selection writes nothing, so the stored window style or font stays as it was.
			if (_style.SelectedItem != null)
				SetIfChanged(ps, "WorkbenchStyle", (string)_style.SelectedItem, "SDI");
			if (_font.SelectedItem != null)
				SetIfChanged(ps, "SystemFontName", (string)_font.SelectedItem, "Tahoma");
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Compares the new value with the stored value, or with the default when nothing is
		/// stored. For example, a width of 8 with no stored width gives 8.Equals(8), which is true,
		/// so nothing is written. Both sides are compared as boxed objects, so the types must match
		/// for an equal value to count as unchanged.
		/// </summary>
		private static void SetIfChanged(PropertyService ps, string key, object value, object defaultValue)
		{
			if (!value.Equals(ps.GetProperty(key, defaultValue)))
				ps.SetProperty(key, value);
		}
	}
}
