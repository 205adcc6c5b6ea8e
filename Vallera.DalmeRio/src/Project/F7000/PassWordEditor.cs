/*
 * Shows the accounts of the project's PassWordManager in a two-column grid and the logout setting
 * in a panel above it. Each grid row carries its account ID in Tag. Edits are checked cell by cell
 * before they are accepted, then written back as a changed copy through UpDate, and every change
 * marks the project unsaved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window for the project's accounts (password and level per row, a password used
	/// twice is refused) and the automatic logout setting.
	/// </summary>
	public class PassWordEditor : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private PassWordManager _manager;
		private DataGridView grid = new DataGridView();

		public PassWordEditor(IProject project)
		{
			_project = project;
			_manager = (PassWordManager)project.GetManager("PassWordManager");
			this.Text = "Password";
			this.ClientSize = new Size(380, 420);
			FieldEditorPanel logOut = new FieldEditorPanel(_manager.LogOutStructural);
			logOut.Dock = DockStyle.Top;
			logOut.Height = 96;
			logOut.Changed += delegate { _project.ProjectSaved = false; };
			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("PassWord", "Password");
			grid.Columns.Add("Power", "Level");
			grid.Columns[1].ValueType = typeof(int);
			foreach (PassWordStructural item in _manager.Items)
			{
				int row = grid.Rows.Add(item.PassWord, item.Power);
				// The ID is the only link back to the stored account; both handlers below cast
				// this Tag to Guid.
				grid.Rows[row].Tag = item.ID;
			}
			grid.CellValidating += new DataGridViewCellValidatingEventHandler(grid_CellValidating);
			grid.CellValueChanged += new DataGridViewCellEventHandler(grid_CellValueChanged);
			this.Controls.Add(grid);
			// It is added after the grid so the top-docked panel is laid out first and the filling
			// grid takes the remaining space.
			this.Controls.Add(logOut);
		}

		public IProject IProject
		{
			get { return _project; }
		}

		private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			Guid id = (Guid)grid.Rows[e.RowIndex].Tag;
			string text = Convert.ToString(e.FormattedValue);
			// A password already held by another account is rejected, and the level must parse as
			// an integer from 0 to 9, so "10" or "x" keeps the cell in edit.
			if (e.ColumnIndex == 0)
				e.Cancel = _manager.ContainsPassWord(text, id);
			else
			{
				int level;
				e.Cancel = !int.TryParse(text, out level) || level < 0 || level > 9;
			}
		}

		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Row index -1 is the header row, which has no account behind it.
			if (e.RowIndex < 0) return;
			DataGridViewRow row = grid.Rows[e.RowIndex];
			// The copy keeps the same ID, so UpDate replaces the stored account with it.
			PassWordStructural item = _manager.GetItem((Guid)row.Tag).Clone();
			item.PassWord = Convert.ToString(row.Cells[0].Value);
			item.Power = Convert.ToInt32(row.Cells[1].Value);
			_manager.UpDate(item);
			_project.ProjectSaved = false;
		}
	}
}
