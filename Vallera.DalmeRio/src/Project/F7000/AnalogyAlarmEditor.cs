/*
 * Shows the analog alarms as a list that is rebuilt from the AlarmManager whenever the manager
 * reports an add, update or remove. The button handlers only call the manager and never refill the
 * list themselves. Each row's Tag holds the alarm's Guid, which SetFocused and the handlers use to
 * find alarms again. Edits, deletes, successful pastes and the enable checkbox all mark the
 * project unsaved. The manager subscriptions are taken in the constructor and released in Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window listing the project's analog alarms (tag, comparison, caption in the
	/// current language) with the switch for the analog alarm table; Add and Edit go through
	/// AnalogyAlarmDialog, Delete, Copy and Paste through the AlarmManager.
	/// </summary>
	public class AnalogyAlarmEditor : DevExpress.XtraEditors.XtraForm, IAlarmEditor
	{
		/// <summary>
		/// Operator symbols indexed by an alarm's Reckon value; for example, Reckon 2 shows as
		/// "&gt;=".
		/// </summary>
		private static readonly string[] Reckons = new string[] { "=", ">", ">=", "<", "<=" };
		private IProject _project;
		private AlarmManager _manager;
		private VariableManager _vm;
		private CheckBox chkEnable = new CheckBox();
		private ListView listView = new ListView();

		public AnalogyAlarmEditor(IProject project)
		{
			_project = project;
			_manager = (AlarmManager)project.GetManager("AlarmManager");
			_vm = (VariableManager)project.GetManager("VariableManager");
			this.Text = "Analog Alarm";
			this.ClientSize = new Size(600, 400);
			chkEnable.Text = "Enable";
			chkEnable.Dock = DockStyle.Top;
			chkEnable.Checked = _manager.AlarmParameterDefine.AnalogyAlarmEnable;
			chkEnable.CheckedChanged += new EventHandler(chkEnable_CheckedChanged);
			listView.View = View.Details;
			listView.FullRowSelect = true;
			listView.HideSelection = false;
			listView.Dock = DockStyle.Fill;
			listView.Columns.Add("No.", 40);
			listView.Columns.Add("Tag", 140);
			listView.Columns.Add("Condition", 160);
			listView.Columns.Add("Caption", 240);
			listView.DoubleClick += new EventHandler(edit_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(NewButton("Add", new EventHandler(add_Click)));
			buttons.Controls.Add(NewButton("Edit", new EventHandler(edit_Click)));
			buttons.Controls.Add(NewButton("Delete", new EventHandler(delete_Click)));
			buttons.Controls.Add(NewButton("Copy", new EventHandler(copy_Click)));
			buttons.Controls.Add(NewButton("Paste", new EventHandler(paste_Click)));
			this.Controls.Add(listView);
			this.Controls.Add(chkEnable);
			this.Controls.Add(buttons);
			// The list is refreshed only through these events, so rows update after Add, Edit,
			// Delete or Paste without the handlers calling FillList.
			_manager.AddAnalogyAlarm += new AlarmChangedEventHandler(manager_Changed);
			_manager.UpDateAnalogyAlarm += new AlarmChangedEventHandler(manager_Changed);
			_manager.RemoveAnalogyAlarm += new AlarmChangedEventHandler(manager_Changed);
			FillList();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removing a new delegate instance works because delegates compare equal by target
				// and method. Without this step, the manager would keep the closed editor
				// reachable and keep refilling its list.
				_manager.AddAnalogyAlarm -= new AlarmChangedEventHandler(manager_Changed);
				_manager.UpDateAnalogyAlarm -= new AlarmChangedEventHandler(manager_Changed);
				_manager.RemoveAnalogyAlarm -= new AlarmChangedEventHandler(manager_Changed);
			}
			base.Dispose(disposing);
		}

		public AlarmEditorType AlarmEditorType
		{
			get { return AlarmEditorType.Analogy; }
		}

		public IProject Project
		{
			get { return _project; }
		}

		public void SetFocused(Guid id)
		{
			foreach (ListViewItem item in listView.Items)
			{
				// Selects only the row whose Guid matches and clears every other selection, so an
				// unknown id leaves nothing selected.
				item.Selected = (Guid)item.Tag == id;
				if (item.Selected) item.EnsureVisible();
			}
		}

		private static Button NewButton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.Click += click;
			return b;
		}

		private string TagName(Guid id)
		{
			Variable v = _vm.GetVariable(id);
			// A tag Guid that no longer resolves shows as an empty cell instead of throwing.
			return v == null ? "" : v.Name;
		}

		private void FillList()
		{
			listView.Items.Clear();
			int no = 1;
			foreach (AnalogyAlarmDefine a in _manager.GetAnalogy())
			{
				// Format 0 shows the constant; any other Format shows the name of the comparison
				// variable.
				string value = a.Compare.Format == 0 ? a.Compare.Constant.ToString() : TagName(a.Compare.Variable);
				// An out-of-range Reckon shows "?" instead of throwing an index error.
				string reckon = a.Reckon >= 0 && a.Reckon < Reckons.Length ? Reckons[a.Reckon] : "?";
				// Row numbers start at 1 and follow the manager's order. The caption shown is the
				// one for the project's current language index.
				ListViewItem item = new ListViewItem(new string[] { (no++).ToString(), TagName(a.Tag), reckon + " " + value, a.Caption[_project.LangIndex] });
				item.Tag = a.Index;
				listView.Items.Add(item);
			}
		}

		private Guid[] SelectedIDs()
		{
			Guid[] ids = new Guid[listView.SelectedItems.Count];
			for (int i = 0; i < ids.Length; i++) ids[i] = (Guid)listView.SelectedItems[i].Tag;
			return ids;
		}

		private void manager_Changed(object sender, Guid[] list)
		{
			FillList();
		}

		private void chkEnable_CheckedChanged(object sender, EventArgs e)
		{
			_manager.AlarmParameterDefine.AnalogyAlarmEnable = chkEnable.Checked;
			_project.ProjectSaved = false;
		}

		private void add_Click(object sender, EventArgs e)
		{
			AnalogyAlarmDialog dialog = new AnalogyAlarmDialog(_project);
			// The property is cleared before the dialog is shown. Whatever it holds after OK is
			// handed to AnalogyAdd.
			dialog.AnalogyAlarmDefine = null;
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			_manager.AnalogyAdd(dialog.AnalogyAlarmDefine);
			_project.ProjectSaved = false;
		}

		private void edit_Click(object sender, EventArgs e)
		{
			Guid[] ids = SelectedIDs();
			// Edit needs exactly one selected row. Double-click also comes here, so a double-click
			// with several rows selected does nothing.
			if (ids.Length != 1) return;
			AnalogyAlarmDialog dialog = new AnalogyAlarmDialog(_project);
			dialog.AnalogyAlarmDefine = _manager.GetAnalogy(ids[0]);
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			_manager.UpDateAnalogy(dialog.AnalogyAlarmDefine);
			_project.ProjectSaved = false;
		}

		private void delete_Click(object sender, EventArgs e)
		{
			Guid[] ids = SelectedIDs();
			if (ids.Length == 0) return;
			_manager.RemoveAnalogy(ids);
			_project.ProjectSaved = false;
		}

		private void copy_Click(object sender, EventArgs e)
		{
			Guid[] ids = SelectedIDs();
			if (ids.Length > 0) _manager.CopyToClipboard(ids, ActiveAlarm.AnalogyAlarm);
		}

		private void paste_Click(object sender, EventArgs e)
		{
			// Only a non-null paste result marks the project unsaved; otherwise the saved flag is
			// left as it was.
			if (_manager.PasteFromClipboard(ActiveAlarm.AnalogyAlarm, false) != null)
				_project.ProjectSaved = false;
		}
	}
}
