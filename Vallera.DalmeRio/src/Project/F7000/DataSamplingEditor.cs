/*
 * Lists the sampling tables held by the DataSamplingManager, one row per table with its Guid in
 * the row's Tag. Every handler changes the manager, marks the project unsaved, calls FillList
 * itself, and then reselects the affected row through SetFocused. Editing is done directly on the
 * manager's object in a property panel, and the name is checked after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window listing the project's data-sampling tables; Add creates one with the
	/// default settings, Edit opens its settings, Delete removes it.
	/// </summary>
	public class DataSamplingEditor : DevExpress.XtraEditors.XtraForm, IDataSamplingEditor
	{
		private IProject _project;
		private DataSamplingManager _manager;
		private ListView listView = new ListView();

		public DataSamplingEditor(IProject project)
		{
			_project = project;
			_manager = (DataSamplingManager)project.GetManager("DataSamplingManager");
			this.Text = "Data Sampling";
			this.ClientSize = new Size(520, 360);
			listView.View = View.Details;
			listView.FullRowSelect = true;
			listView.HideSelection = false;
			listView.Dock = DockStyle.Fill;
			listView.Columns.Add("Name", 160);
			listView.Columns.Add("Records", 70);
			listView.Columns.Add("Timer (ms)", 80);
			listView.Columns.Add("Comment", 200);
			listView.DoubleClick += new EventHandler(edit_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			// Each inner array is a caption followed by its handler; the casts below depend on
			// that order.
			foreach (object[] b in new object[][] { new object[] { "Add", new EventHandler(add_Click) }, new object[] { "Edit", new EventHandler(edit_Click) }, new object[] { "Delete", new EventHandler(delete_Click) } })
			{
				Button button = new Button();
				button.Text = (string)b[0];
				button.Click += (EventHandler)b[1];
				buttons.Controls.Add(button);
			}
			this.Controls.Add(listView);
			this.Controls.Add(buttons);
			FillList();
		}

		public IProject Project
		{
			get { return _project; }
		}

		public void SetFocused(Guid id)
		{
			foreach (ListViewItem item in listView.Items)
			{
				// Selects only the row with the matching Guid and deselects all the others.
				item.Selected = (Guid)item.Tag == id;
				if (item.Selected) item.EnsureVisible();
			}
		}

		private void FillList()
		{
			listView.Items.Clear();
			foreach (SamplingStructure s in _manager.GetSampling())
			{
				ListViewItem item = new ListViewItem(new string[] { s.Name, s.RecordCount.ToString(), s.Timer.ToString(), s.Comment });
				item.Tag = s.Index;
				listView.Items.Add(item);
			}
		}

		private void add_Click(object sender, EventArgs e)
		{
			// The manager creates the table with its default settings; the new row is then
			// selected.
			SamplingStructure s = _manager.Add();
			_project.ProjectSaved = false;
			FillList();
			SetFocused(s.Index);
		}

		private void edit_Click(object sender, EventArgs e)
		{
			if (listView.SelectedItems.Count != 1) return;
			Guid id = (Guid)listView.SelectedItems[0].Tag;
			SamplingStructure s = _manager.GetSampling(id);
			Form dialog = new Form();
			dialog.Text = s.Name;
			dialog.ClientSize = new Size(360, 560);
			dialog.StartPosition = FormStartPosition.CenterParent;
			// The panel writes into s itself, not into a copy.
			FieldEditorPanel panel = new FieldEditorPanel(s, _project, "Index");
			panel.Dock = DockStyle.Fill;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			dialog.Controls.Add(panel);
			dialog.Controls.Add(ok);
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			// A blank name, or one that ContainsName reports for this id, is replaced by the text
			// from GetOriginText.
			if (s.Name.Trim().Length == 0 || _manager.ContainsName(id, s.Name)) s.Name = _manager.GetOriginText();
			_manager.UpDate(s);
			_project.ProjectSaved = false;
			FillList();
			SetFocused(id);
		}

		private void delete_Click(object sender, EventArgs e)
		{
			if (listView.SelectedItems.Count == 0) return;
			Guid[] ids = new Guid[listView.SelectedItems.Count];
			for (int i = 0; i < ids.Length; i++) ids[i] = (Guid)listView.SelectedItems[i].Tag;
			// All selected tables are removed in a single call.
			_manager.RemoveRange(ids);
			_project.ProjectSaved = false;
			FillList();
		}
	}
}
