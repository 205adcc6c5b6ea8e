/*
 * Edits the states of a Prop_State_2. The list has one row per state, showing its range and the
 * image name for the current project language, and detail editors show the selected state. Setting
 * PropState, or a language change, refills the list through ValueUpdate. Selecting a row fills the
 * editors through UpdateItemEditors. Each editor handler writes straight into the selected
 * Prop_StateItem_2, and ItemChanged then refreshes that row and raises DataChanged. The _loading
 * flag is the shared guard that stops the handlers from writing back while rows or editors are
 * being filled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Editor of the image side of a Prop_State_2: a list of the states (Min, Max, image of the
	/// current language) and, for the selected state, its range, image, size mode, transparency
	/// and, when UseGlistenAndAlign, glisten speed and image alignment. The image counterpart of
	/// Panel_StateText. DataChanged is raised after each edit, never while values are loaded.
	/// </summary>
	public class Panel_StateImage : DevExpress.XtraEditors.XtraUserControl, Vallera.DalmeRio.UI.IRedrawAllContent
	{
		public BaseComponent Component;
		public event Vallera.DalmeRio.Component.SelectChangedHandler SelectChanged;
		public event EventHandler DataChanged;

		private ListView listView;
		private NumericUpDown nudMin;
		private NumericUpDown nudMax;
		private PictureBox pictureBox;
		private Button btnSelect;
		private Button btnClear;
		private Button btnAdd;
		private Button btnDelete;
		private ComboBox cbSizeMode;
		private CheckBox cbTransparent;
		private Vallera.DalmeRio.UI.ColorButtonEx cbTransparentColor;
		private Label lbMin, lbMax, lbSizeMode, lbGlisten, lbAlign;
		private ComboBox cbGlisten;
		private ComboBox cbAlign;
		private Prop_State_2 _propState = null;
		/// <summary>
		/// Supplies the language index and the ImageManager; without it no image is shown or
		/// selectable, and language index 0 is used.
		/// </summary>
		private IProject _project = null;
		/// <summary>
		/// True while the editors are filled from the data, so their change handlers write nothing.
		/// </summary>
		private bool _loading = false;

		public Panel_StateImage()
		{
			InitializeComponent();
		}

		private Label NewLabel(string text, int x, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point(x, y + 4);
			this.Controls.Add(label);
			return label;
		}

		private void InitializeComponent()
		{
			this.listView = new ListView();
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.HideSelection = false;
			this.listView.MultiSelect = false;
			this.listView.Columns.Add("Min", 70);
			this.listView.Columns.Add("Max", 70);
			this.listView.Columns.Add("Image", 120);
			this.listView.SetBounds(0, 0, 280, 236);
			this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
			this.Controls.Add(this.listView);

			this.btnAdd = new Button();
			this.btnAdd.Text = "Add";
			this.btnAdd.SetBounds(0, 242, 80, 24);
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			this.btnDelete = new Button();
			this.btnDelete.Text = "Delete";
			this.btnDelete.SetBounds(88, 242, 80, 24);
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnDelete);

			this.lbMin = NewLabel("Min", 290, 0);
			this.nudMin = new NumericUpDown();
			this.nudMin.Maximum = uint.MaxValue;
			this.nudMin.SetBounds(360, 0, 80, 21);
			this.nudMin.ValueChanged += new EventHandler(this.nudRange_ValueChanged);
			this.lbMax = NewLabel("Max", 450, 0);
			this.nudMax = new NumericUpDown();
			this.nudMax.Maximum = uint.MaxValue;
			this.nudMax.SetBounds(490, 0, 80, 21);
			this.nudMax.ValueChanged += new EventHandler(this.nudRange_ValueChanged);
			this.Controls.Add(this.nudMin);
			this.Controls.Add(this.nudMax);

			this.pictureBox = new PictureBox();
			this.pictureBox.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox.SetBounds(290, 28, 120, 120);
			this.Controls.Add(this.pictureBox);
			this.btnSelect = new Button();
			this.btnSelect.Text = "Select...";
			this.btnSelect.SetBounds(420, 28, 80, 24);
			this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
			this.btnClear = new Button();
			this.btnClear.Text = "Clear";
			this.btnClear.SetBounds(420, 58, 80, 24);
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnClear);

			this.lbSizeMode = NewLabel("Size", 290, 156);
			this.cbSizeMode = new ComboBox();
			this.cbSizeMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSizeMode.Items.AddRange(Enum.GetNames(typeof(SizeModes)));
			this.cbSizeMode.SetBounds(360, 156, 100, 21);
			this.cbSizeMode.SelectedIndexChanged += new EventHandler(this.cbSizeMode_SelectedIndexChanged);
			this.Controls.Add(this.cbSizeMode);

			this.cbTransparent = new CheckBox();
			this.cbTransparent.Text = "Transparent";
			this.cbTransparent.SetBounds(290, 184, 100, 21);
			this.cbTransparent.CheckedChanged += new EventHandler(this.cbTransparent_CheckedChanged);
			this.cbTransparentColor = new Vallera.DalmeRio.UI.ColorButtonEx();
			this.cbTransparentColor.SetBounds(400, 184, 100, 24);
			this.cbTransparentColor.OnColorChanged += new EventHandler(this.cbTransparentColor_OnColorChanged);
			this.Controls.Add(this.cbTransparent);
			this.Controls.Add(this.cbTransparentColor);

			this.lbGlisten = NewLabel("Glisten", 290, 214);
			this.cbGlisten = new ComboBox();
			this.cbGlisten.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbGlisten.Items.AddRange(Enum.GetNames(typeof(GlistenSpeed)));
			this.cbGlisten.SetBounds(360, 214, 100, 21);
			this.cbGlisten.SelectedIndexChanged += new EventHandler(this.cbGlisten_SelectedIndexChanged);
			this.lbAlign = NewLabel("Align", 290, 242);
			this.cbAlign = new ComboBox();
			this.cbAlign.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbAlign.Items.AddRange(Enum.GetNames(typeof(ContentAlignment)));
			this.cbAlign.SetBounds(360, 242, 140, 21);
			this.cbAlign.SelectedIndexChanged += new EventHandler(this.cbAlign_SelectedIndexChanged);
			this.Controls.Add(this.cbGlisten);
			this.Controls.Add(this.cbAlign);

			this.Name = "Panel_StateImage";
			this.Size = new Size(576, 272);
		}

		public Prop_State_2 PropState
		{
			get { return _propState; }
			set
			{
				if (value != _propState)
				{
					_propState = value;
					ValueUpdate();
				}
			}
		}

		/// <summary>
		/// Shows or hides the glisten speed and alignment editors.
		/// </summary>
		public bool UseGlistenAndAlign
		{
			// Only changes visibility; UpdateItemEditors still fills the glisten and alignment
			// editors while they are hidden.
			set
			{
				lbGlisten.Visible = cbGlisten.Visible = value;
				lbAlign.Visible = cbAlign.Visible = value;
			}
		}

		/// <summary>
		/// The list follows the LanguageChanged event of the project set here, since it shows the
		/// image of the current language.
		/// </summary>
		public IProject Project
		{
			get { return _project; }
			set
			{
				// Assigning the same project returns early, so the handler is never subscribed
				// twice; the old project's handler is removed before switching.
				if (_project == value)
					return;
				if (_project != null)
					_project.LanguageChanged -= new EventHandler(Project_LanguageChanged);
				_project = value;
				if (_project != null)
					_project.LanguageChanged += new EventHandler(Project_LanguageChanged);
			}
		}

		private int LangIndex
		{
			get { return _project != null ? _project.LangIndex : 0; }
		}

		private Prop_StateItem_2 SelectedItem
		{
			get
			{
				if (listView.SelectedItems.Count == 0)
					return null;
				// Each row's Tag is the same Prop_StateItem_2 object held in PropState.States, so
				// edits change the state directly.
				return listView.SelectedItems[0].Tag as Prop_StateItem_2;
			}
		}

		private void Project_LanguageChanged(object sender, EventArgs e)
		{
			ValueUpdate();
		}

		private void OnDataChanged()
		{
			if (DataChanged != null)
				DataChanged(this, EventArgs.Empty);
		}

		private void OnSelectChanged()
		{
			// Passes the selected row index, or -1 when no row is selected.
			if (SelectChanged != null)
				SelectChanged(this, listView.SelectedIndices.Count == 0 ? -1 : listView.SelectedIndices[0]);
		}

		private ListViewItem NewListViewItem(Prop_StateItem_2 data)
		{
			ListViewItem item = new ListViewItem(data.MinValue.ToString());
			item.SubItems.Add(data.MaxValue.ToString());
			// ImageID is indexed by language, so a row shows only the current language's image
			// name.
			item.SubItems.Add(data.Image.ImageID[LangIndex]);
			item.Tag = data;
			return item;
		}

		/// <summary>
		/// Refills the list from PropState and selects the first state.
		/// </summary>
		public void ValueUpdate()
		{
			// _loading covers only the clearing and refilling of rows. It is cleared before the
			// first row is selected, so listView_SelectedIndexChanged runs and fills the editors.
			// With no states, UpdateItemEditors(null) disables the editors instead.
			_loading = true;
			listView.Items.Clear();
			if (_propState != null)
			{
				foreach (Prop_StateItem_2 data in _propState.States)
					listView.Items.Add(NewListViewItem(data));
			}
			_loading = false;
			if (listView.Items.Count > 0)
				listView.Items[0].Selected = true;
			else
				UpdateItemEditors(null);
		}

		private void UpdateItemEditors(Prop_StateItem_2 data)
		{
			_loading = true;
			bool enabled = data != null;
			// With null data, every detail editor and the Delete button are disabled and the
			// picture is cleared.
			nudMin.Enabled = nudMax.Enabled = btnSelect.Enabled = btnClear.Enabled = enabled;
			cbSizeMode.Enabled = cbTransparent.Enabled = cbTransparentColor.Enabled = enabled;
			cbGlisten.Enabled = cbAlign.Enabled = btnDelete.Enabled = enabled;
			pictureBox.Image = null;
			if (data != null)
			{
				// NumericUpDown.Value throws above Maximum; both Maximums are uint.MaxValue, so
				// every uint bound fits.
				nudMin.Value = data.MinValue;
				nudMax.Value = data.MaxValue;
				pictureBox.Image = GetImage(data.Image.ImageID[LangIndex]);
				// SizeMode and Speed are used as combo indexes because the items come from
				// Enum.GetNames, which requires those enum values to run 0, 1, 2 in name order.
				// ContentAlignment values are not consecutive, so alignment is matched by name
				// instead.
				cbSizeMode.SelectedIndex = (int)data.Image.SizeMode;
				cbTransparent.Checked = data.Image.UseTransparent;
				cbTransparentColor.SelectColor = data.Image.TransparentColor;
				cbGlisten.SelectedIndex = (int)data.Speed;
				cbAlign.SelectedItem = data.ImageAlign.ToString();
			}
			_loading = false;
		}

		private Image GetImage(string name)
		{
			// Returns null when there is no project, no name, or no ImageManager item of that
			// name.
			if (_project == null || name == null)
				return null;
			ImageManager im = (ImageManager)_project.GetManager("ImageManager");
			ImageItem ii = im.GetImageItem(name);
			return ii == null ? null : ii.Image;
		}

		/// <summary>
		/// Refreshes the selected row after an edit and raises DataChanged.
		/// </summary>
		private void ItemChanged(Prop_StateItem_2 data)
		{
			// Every caller first checks that SelectedItem is not null, so a row is selected here.
			ListViewItem row = listView.SelectedItems[0];
			row.Text = data.MinValue.ToString();
			row.SubItems[1].Text = data.MaxValue.ToString();
			row.SubItems[2].Text = data.Image.ImageID[LangIndex];
			OnDataChanged();
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped while ValueUpdate clears and refills the rows; ValueUpdate selects the first
			// row after clearing _loading.
			if (_loading)
				return;
			UpdateItemEditors(SelectedItem);
			OnSelectChanged();
		}

		private void nudRange_ValueChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null)
				return;
			// Both bounds are written from their editors whichever one changed; nothing keeps Min
			// at or below Max.
			data.MinValue = (uint)nudMin.Value;
			data.MaxValue = (uint)nudMax.Value;
			ItemChanged(data);
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (data == null || _project == null)
				return;
			SelectImageForm dialog = SelectImageForm.Default;
			dialog.Project = _project;
			dialog.SelectedItem = data.Image.ImageID[LangIndex];
			if (dialog.ShowDialog(this.FindForm()) != DialogResult.OK)
				return;
			ImageManager im = (ImageManager)_project.GetManager("ImageManager");
			// The chosen name is looked up again, and nothing changes if the ImageManager has no
			// such item; the name goes into the current language slot only.
			ImageItem ii = im.GetImageItem(dialog.SelectedItem);
			if (ii == null)
				return;
			data.Image.ImageID[LangIndex] = ii.Name;
			pictureBox.Image = ii.Image;
			ItemChanged(data);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (data == null)
				return;
			// Only the current language's image name is cleared; other languages keep theirs.
			data.Image.ImageID[LangIndex] = null;
			pictureBox.Image = null;
			ItemChanged(data);
		}

		/// <summary>
		/// Appends a state whose range continues after the last one (at most 128 states).
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			// Example: a last state of 10..20 gives a new state of 21..21. If the last Max is
			// uint.MaxValue, the new state is uint.MaxValue..uint.MaxValue rather than wrapping to
			// 0. A first state keeps the defaults of Prop_StateItem_2.
			if (_propState == null || _propState.States.Count >= 128)
				return;
			Prop_StateItem_2 data = new Prop_StateItem_2();
			if (_propState.States.Count > 0)
			{
				Prop_StateItem_2 last = (Prop_StateItem_2)_propState.States[_propState.States.Count - 1];
				data.MinValue = last.MaxValue < uint.MaxValue ? last.MaxValue + 1 : last.MaxValue;
				data.MaxValue = data.MinValue;
			}
			_propState.States.Add(data);
			ListViewItem item = NewListViewItem(data);
			listView.Items.Add(item);
			// Selecting the new row runs listView_SelectedIndexChanged, which loads the editors
			// and raises SelectChanged before DataChanged is raised.
			item.Selected = true;
			OnDataChanged();
		}

		/// <summary>
		/// Removes the selected state; the last remaining state is kept.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			// After the removal, ValueUpdate rebuilds the list and selects the first state rather
			// than a neighbour of the removed one.
			if (data == null || _propState.States.Count <= 1)
				return;
			_propState.States.Remove(data);
			ValueUpdate();
			OnDataChanged();
		}

		private void cbSizeMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null || cbSizeMode.SelectedIndex < 0)
				return;
			data.Image.SizeMode = (SizeModes)cbSizeMode.SelectedIndex;
			ItemChanged(data);
		}

		private void cbTransparent_CheckedChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null)
				return;
			data.Image.UseTransparent = cbTransparent.Checked;
			ItemChanged(data);
		}

		private void cbTransparentColor_OnColorChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null)
				return;
			data.Image.TransparentColor = cbTransparentColor.SelectColor;
			ItemChanged(data);
		}

		private void cbGlisten_SelectedIndexChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null || cbGlisten.SelectedIndex < 0)
				return;
			data.Speed = (GlistenSpeed)cbGlisten.SelectedIndex;
			ItemChanged(data);
		}

		private void cbAlign_SelectedIndexChanged(object sender, EventArgs e)
		{
			Prop_StateItem_2 data = SelectedItem;
			if (_loading || data == null || cbAlign.SelectedItem == null)
				return;
			// The item text is an enum name from Enum.GetNames, so Enum.Parse maps it back to the
			// same ContentAlignment value.
			data.ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), (string)cbAlign.SelectedItem);
			ItemChanged(data);
		}

		#region 多國語言
		public void RedrawAllContent()
		{
			// The resource base name is built from the workbench UI language; the Min, Max, Size,
			// Glisten and Align labels and the list's column headers keep their texts.
			string language = "Vallera.DalmeRio.Component." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager res = new System.Resources.ResourceManager(language, base.GetType().Assembly);
			btnAdd.Text = res.GetString("Add");
			btnDelete.Text = res.GetString("Delete");
			btnSelect.Text = res.GetString("Select");
			btnClear.Text = res.GetString("Clear");
			cbTransparent.Text = res.GetString("Transparent");
		}
		#endregion
	}
}
