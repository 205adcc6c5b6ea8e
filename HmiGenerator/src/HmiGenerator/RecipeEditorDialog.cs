/*
 * Shows one RecipeTable in a DataGridView built from the table's columns and rows. An edited cell
 * is parsed as a decimal and written back into the matching table row. The buttons add a column or
 * a row to the table, and then the whole grid is rebuilt from it. The _filling flag stops the
 * CellValueChanged handler from acting on values that the code itself writes into the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace HmiGenerator
{
	/// <summary>
	/// Recipe test window of the Test menu: edits one recipe table in a grid, one column per
	/// recipe element and one line per record; new elements and records are added with the buttons.
	/// </summary>
	public class RecipeEditorDialog : XtraForm
	{
		private IProject _project;
		private RecipeTable _table;
		private DataGridView grid;
		private FlowLayoutPanel panelButtons;
		/// <summary>
		/// True while code fills or restores cells, so grid_CellValueChanged skips those writes
		/// instead of storing them back or re-entering itself.
		/// </summary>
		private bool _filling;

		public RecipeEditorDialog(IProject project, RecipeTable table)
		{
			_project = project;
			_table = table;

			this.grid = new DataGridView();
			this.panelButtons = new FlowLayoutPanel();
			this.SuspendLayout();
			this.grid.Dock = DockStyle.Fill;
			// Rows come only from the table, through New Record, so grid row indexes stay equal to
			// table row indexes.
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.CellValueChanged += new DataGridViewCellEventHandler(grid_CellValueChanged);
			this.panelButtons.Dock = DockStyle.Bottom;
			this.panelButtons.Height = 34;
			// Right-to-left flow puts the first button added at the right: Close, then New Record
			// and New Element to its left.
			this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
			AddButton("Close", new EventHandler(buttonClose_Click));
			AddButton("New Record", new EventHandler(buttonNewRow_Click));
			AddButton("New Element", new EventHandler(buttonNewColumn_Click));
			this.Controls.Add(this.grid);
			this.Controls.Add(this.panelButtons);
			this.ClientSize = new Size(560, 360);
			this.StartPosition = FormStartPosition.CenterParent;
			// With no project the title holds only the recipe name.
			this.Text = "Recipe " + _table.Name + ((_project != null) ? " - " + _project.Title : "");
			this.ResumeLayout(false);
			FillGrid();
		}

		private void AddButton(string text, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.Click += click;
			this.panelButtons.Controls.Add(button);
		}

		private void FillGrid()
		{
			_filling = true;
			// Clearing the columns also drops every row, so each call rebuilds the grid from the
			// table.
			grid.Columns.Clear();
			foreach (RecipeColumn column in _table.Columns)
				grid.Columns.Add(column.Name, column.Name);
			foreach (RecipeRow row in _table.Rows)
			{
				object[] values = new object[_table.ColumnCount];
				for (int i = 0; i < values.Length; i++)
					values[i] = row.GetValue(i);
				grid.Rows.Add(values);
				// The row header shows the record's name, since grid cells hold only element
				// values.
				grid.Rows[grid.Rows.Count - 1].HeaderCell.Value = row.Name;
			}
			_filling = false;
		}

		/// <summary>
		/// A typed value that is no number puts the stored one back.
		/// </summary>
		private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells report an index of -1, and they hold no recipe value.
			if (_filling || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			RecipeRow row = _table.GetRow(e.RowIndex);
			DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			decimal value;
			_filling = true;
			// "12.5" is stored as 12.5, while "abc" or an emptied cell puts the stored value back.
			// decimal.TryParse follows the current culture's number format.
			if (cell.Value != null && decimal.TryParse(cell.Value.ToString(), out value))
				row.SetValue(e.ColumnIndex, value);
			else
				cell.Value = row.GetValue(e.ColumnIndex);
			_filling = false;
		}

		private void buttonNewColumn_Click(object sender, EventArgs e)
		{
			_table.NewColumn();
			FillGrid();
		}

		private void buttonNewRow_Click(object sender, EventArgs e)
		{
			_table.NewRow();
			FillGrid();
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
