/*
 * Edits, in place, the ordered function list of one AssistButton. SetData must be called first: it
 * stores the project and button, fills the choice list with one new instance per function id from
 * an F7Project's FunctionBuilder, and shows the button's functions. Add, remove and the up and
 * down moves change _button.Functions directly. FillList then rebuilds the list box with the
 * chosen selection, and Changed marks the project unsaved. Selecting a function puts its property
 * panel into propertyHost.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio.Functions;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// Edits the function list of one auxiliary button: add a function chosen from the project's
	/// function list, remove, reorder, and edit the selected function in its property panel.
	/// </summary>
	public class AssistButtonEditorPanel : DevExpress.XtraEditors.XtraUserControl
	{
		private ListBox lbFunctions;
		private ComboBox cbAvailable;
		private Button btnAdd;
		private Button btnRemove;
		private Button btnUp;
		private Button btnDown;
		private Panel propertyHost;

		private IProject _project;
		private AssistButton _button;

		public AssistButtonEditorPanel()
		{
			this.lbFunctions = new ListBox();
			this.cbAvailable = new ComboBox();
			this.btnAdd = new Button();
			this.btnRemove = new Button();
			this.btnUp = new Button();
			this.btnDown = new Button();
			this.propertyHost = new Panel();
			this.SuspendLayout();
			this.cbAvailable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbAvailable.SetBounds(0, 0, 200, 21);
			this.btnAdd.SetBounds(204, 0, 60, 23);
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			this.lbFunctions.SetBounds(0, 28, 200, 180);
			this.lbFunctions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.lbFunctions.SelectedIndexChanged += new EventHandler(lbFunctions_SelectedIndexChanged);
			this.btnRemove.SetBounds(204, 28, 60, 23);
			this.btnRemove.Click += new EventHandler(btnRemove_Click);
			this.btnUp.SetBounds(204, 56, 60, 23);
			this.btnUp.Click += new EventHandler(btnUp_Click);
			this.btnDown.SetBounds(204, 84, 60, 23);
			this.btnDown.Click += new EventHandler(btnDown_Click);
			this.propertyHost.SetBounds(268, 0, 224, 208);
			this.propertyHost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.propertyHost.AutoScroll = true;
			this.Controls.AddRange(new Control[] { this.cbAvailable, this.btnAdd, this.lbFunctions, this.btnRemove, this.btnUp, this.btnDown, this.propertyHost });
			this.Size = new Size(492, 208);
			this.ResumeLayout(false);
			UpdateUiLanguage();
		}

		/// <summary>
		/// Shows the functions of the button; the list of functions to add comes from the
		/// project's FunctionBuilder.
		/// </summary>
		public void SetData(IProject project, AssistButton button)
		{
			_project = project;
			_button = button;
			this.cbAvailable.Items.Clear();
			// Only an F7Project supplies candidates; for any other project the choice list stays
			// empty and Add does nothing.
			F7Project f7 = project as F7Project;
			if (f7 != null && f7.FunctionBuilder != null)
			{
				foreach (int id in f7.FunctionBuilder.FunctionIDs)
				{
					FunctionBase f = f7.FunctionBuilder.CreateFunction(id);
					if (f != null) this.cbAvailable.Items.Add(f);
				}
			}
			// Preselecting the first entry lets Add work without an explicit choice.
			if (this.cbAvailable.Items.Count > 0) this.cbAvailable.SelectedIndex = 0;
			FillList(0);
		}

		public void UpdateUiLanguage()
		{
			string appName = "Vallera.DalmeRio.Project.GuiEditor.AssistButtonView.Resource." + ServiceManager.WorkbenchService.UiLanguage;
			System.Resources.ResourceManager manager = new System.Resources.ResourceManager(appName, this.GetType().Assembly);
			this.btnAdd.Text = GetText(manager, "Add", "Add");
			this.btnRemove.Text = GetText(manager, "Remove", "Remove");
			this.btnUp.Text = GetText(manager, "Up", "Up");
			this.btnDown.Text = GetText(manager, "Down", "Down");
		}

		/// <summary>
		/// Falls back to text when the key has no entry, where GetString returns null, or when no
		/// resource set for the language is found, which raises MissingManifestResourceException.
		/// </summary>
		private static string GetText(System.Resources.ResourceManager manager, string key, string text)
		{
			try
			{
				string s = manager.GetString(key);
				return s == null ? text : s;
			}
			catch (System.Resources.MissingManifestResourceException)
			{
				return text;
			}
		}

		private void FillList(int select)
		{
			this.lbFunctions.Items.Clear();
			if (_button != null)
				foreach (FunctionBase f in _button.Functions)
					this.lbFunctions.Items.Add(f);
			// Clamps to the last item. Removing index 2 of 3 calls FillList(2); the list now holds
			// 2 items, so index 1 is selected. An empty list gives -1.
			if (select >= this.lbFunctions.Items.Count) select = this.lbFunctions.Items.Count - 1;
			this.lbFunctions.SelectedIndex = select;
			// With nothing selected, the previous function's panel is removed explicitly, whether
			// or not the index change raised an event.
			if (select < 0) ShowProperty(null);
		}

		private void ShowProperty(FunctionBase f)
		{
			this.propertyHost.Controls.Clear();
			if (f == null) return;
			// The panel gets the project; a function without a panel leaves the host empty.
			Control panel = f.GetPropertyPanel(_project);
			if (panel != null) this.propertyHost.Controls.Add(panel);
		}

		private void Changed()
		{
			// Every edit goes through here, so the project is flagged as needing a save.
			if (_project != null) _project.ProjectSaved = false;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			FunctionBase f = this.cbAvailable.SelectedItem as FunctionBase;
			if (_button == null || f == null) return;
			// A clone is added rather than the combo item itself, so the same entry can be added
			// again as a separate list element.
			_button.Functions.Add(f.Clone());
			FillList(_button.Functions.Count - 1);
			Changed();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			int i = this.lbFunctions.SelectedIndex;
			if (_button == null || i < 0) return;
			_button.Functions.RemoveAt(i);
			// Selects the function that moved into the removed slot, or the new last one.
			FillList(i);
			Changed();
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			Move(-1);
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			Move(1);
		}

		private void Move(int step)
		{
			int i = this.lbFunctions.SelectedIndex;
			int j = i + step;
			// Moving the first item up or the last item down is ignored: i=0 with step -1 gives
			// j=-1, and the method returns.
			if (_button == null || i < 0 || j < 0 || j >= _button.Functions.Count) return;
			object f = _button.Functions[i];
			_button.Functions[i] = _button.Functions[j];
			_button.Functions[j] = f;
			// The selection follows the moved function to its new index.
			FillList(j);
			Changed();
		}

		private void lbFunctions_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowProperty(this.lbFunctions.SelectedItem as FunctionBase);
		}
	}
}
