/*
 * After every change, the list is rebuilt from the SubMacroManager, sorted by ID, with the
 * affected entry selected again. Each successful New, Edit or Delete marks the project as unsaved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window listing the project's sub-macros by ID and comment; New, Edit (also by
	/// double-click) and Delete work through SubMacroEditor and the SubMacroManager.
	/// </summary>
	public class SubMacroView : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private SubMacroManager _manager;
		private ListView listView = new ListView();

		public SubMacroView(IProject project)
		{
			_project = project;
			_manager = (SubMacroManager)project.GetManager("SubMacroManager");
			this.Text = "Sub Macro";
			this.ClientSize = new Size(480, 360);
			listView.View = View.Details;
			listView.FullRowSelect = true;
			listView.MultiSelect = false;
			listView.HideSelection = false;
			listView.Dock = DockStyle.Fill;
			listView.Columns.Add("ID", 60);
			listView.Columns.Add("Comment", 380);
			// Double-click runs the same handler as the Edit button, so it acts on the selected
			// row.
			listView.DoubleClick += new EventHandler(edit_Click);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.Controls.Add(NewButton("New", new EventHandler(new_Click)));
			buttons.Controls.Add(NewButton("Edit", new EventHandler(edit_Click)));
			buttons.Controls.Add(NewButton("Delete", new EventHandler(delete_Click)));
			this.Controls.Add(listView);
			this.Controls.Add(buttons);
			FillList(0);
		}

		public IProject Project
		{
			get { return _project; }
		}

		private static Button NewButton(string text, EventHandler click)
		{
			Button b = new Button();
			b.Text = text;
			b.Click += click;
			return b;
		}

		/// <summary>
		/// Clears and refills the list in ascending ID order, with each item's Tag holding its ID.
		/// Callers pass 0 when no item should be selected.
		/// </summary>
		private void FillList(int selectID)
		{
			int[] ids = _manager.GetAllSubMacroID();
			Array.Sort(ids);
			listView.Items.Clear();
			foreach (int id in ids)
			{
				ListViewItem item = new ListViewItem(new string[] { id.ToString(), _manager.GetSubMacro(id).Comment });
				item.Tag = id;
				listView.Items.Add(item);
				if (id == selectID) item.Selected = true;
			}
		}

		/// <summary>
		/// Returns 0 when nothing is selected, and Edit and Delete treat 0 as nothing to do.
		/// </summary>
		private int SelectedID()
		{
			return listView.SelectedItems.Count == 0 ? 0 : (int)listView.SelectedItems[0].Tag;
		}

		private void new_Click(object sender, EventArgs e)
		{
			// Nothing happens when the manager refuses a new entry; otherwise the editor is opened
			// with the ID from GetValidID.
			if (!_manager.CanNew()) return;
			int id = _manager.GetValidID();
			SubMacroEditor editor = new SubMacroEditor(_manager, id);
			if (editor.ShowDialog(this) != DialogResult.OK) return;
			// The sub-macro is stored under the ID the editor reports, which is also the ID
			// selected afterwards.
			_manager.Add(editor.ID, editor.SubMacro);
			_project.ProjectSaved = false;
			FillList(editor.ID);
		}

		private void edit_Click(object sender, EventArgs e)
		{
			int id = SelectedID();
			if (id == 0) return;
			SubMacroEditor editor = new SubMacroEditor(_manager, id);
			if (editor.ShowDialog(this) != DialogResult.OK) return;
			// Edit keeps the selected ID and replaces only the stored sub-macro.
			_manager.SetSubMacro(id, editor.SubMacro);
			_project.ProjectSaved = false;
			FillList(id);
		}

		private void delete_Click(object sender, EventArgs e)
		{
			int id = SelectedID();
			if (id == 0) return;
			// Removes the selected sub-macro at once, with no confirmation step.
			_manager.RemoveSubMacro(id);
			_project.ProjectSaved = false;
			FillList(0);
		}
	}
}
