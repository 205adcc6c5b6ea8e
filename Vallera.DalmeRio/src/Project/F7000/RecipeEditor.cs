/*
 * Edits the recipes of the project's RecipeManager: a sorted recipe list on the left, and on the
 * right the chosen recipe's name, its elements and a grid of its records. recipeList.Tag holds an
 * array of recipe IDs in list order, which Current uses to reach the chosen recipe. Every edit
 * goes straight to the recipe objects and marks the project unsaved, and structural changes
 * rebuild the right side through ShowRecipe. _filling stops the change handlers from writing back
 * while that rebuild runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Project.F7000
{
	/// <summary>
	/// Document window for the project's recipes: the recipe list, the elements (columns, each
	/// bound to a variable) of the chosen recipe and its records with one value per element.
	/// </summary>
	public class RecipeEditor : DevExpress.XtraEditors.XtraForm
	{
		private IProject _project;
		private RecipeManager _manager;
		private ListBox recipeList = new ListBox();
		private TextBox txtName = new TextBox();
		private ListView columnList = new ListView();
		private DataGridView rowGrid = new DataGridView();
		/// <summary>
		/// This is true while ShowRecipe fills the controls, so TextChanged and CellValueChanged do
		/// not treat the filling as user edits.
		/// </summary>
		private bool _filling;

		public RecipeEditor(IProject project)
		{
			_project = project;
			_manager = (RecipeManager)project.GetManager("RecipeManager");
			this.Text = "Recipe";
			this.ClientSize = new Size(760, 520);

			Panel left = new Panel();
			left.Dock = DockStyle.Left;
			left.Width = 180;
			recipeList.Dock = DockStyle.Fill;
			recipeList.SelectedIndexChanged += delegate { ShowRecipe(); };
			left.Controls.Add(recipeList);
			left.Controls.Add(Buttons(new string[] { "Add", "Delete" }, new EventHandler[] { new EventHandler(addRecipe_Click), new EventHandler(deleteRecipe_Click) }));

			Panel right = new Panel();
			right.Dock = DockStyle.Fill;
			txtName.Dock = DockStyle.Top;
			txtName.TextChanged += new EventHandler(txtName_TextChanged);
			columnList.View = View.Details;
			columnList.FullRowSelect = true;
			columnList.HideSelection = false;
			columnList.MultiSelect = false;
			columnList.Dock = DockStyle.Top;
			columnList.Height = 160;
			columnList.Columns.Add("Element", 160);
			columnList.Columns.Add("Variable", 160);
			columnList.DoubleClick += new EventHandler(editColumn_Click);
			rowGrid.Dock = DockStyle.Fill;
			rowGrid.AllowUserToAddRows = false;
			rowGrid.AllowUserToDeleteRows = false;
			rowGrid.CellValueChanged += new DataGridViewCellEventHandler(rowGrid_CellValueChanged);
			// Docked controls are laid out starting from the last one added, so the right side
			// reads top to bottom: name, element buttons, element list, record buttons, then the
			// record grid filling the rest.
			right.Controls.Add(rowGrid);
			right.Controls.Add(Buttons(new string[] { "Add record", "Delete record" }, new EventHandler[] { new EventHandler(addRow_Click), new EventHandler(deleteRow_Click) }));
			right.Controls.Add(columnList);
			right.Controls.Add(Buttons(new string[] { "Add element", "Edit element", "Delete element" }, new EventHandler[] { new EventHandler(addColumn_Click), new EventHandler(editColumn_Click), new EventHandler(deleteColumn_Click) }));
			right.Controls.Add(txtName);
			this.Controls.Add(right);
			// Left is added last so it takes its width before the right panel fills the remainder.
			this.Controls.Add(left);
			// -1 matches no ID, so the first recipe, if any, is shown.
			FillRecipes(-1);
		}

		public IProject IProject
		{
			get { return _project; }
		}

		private static Control Buttons(string[] texts, EventHandler[] clicks)
		{
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Top;
			panel.Height = 30;
			for (int i = 0; i < texts.Length; i++)
			{
				Button b = new Button();
				b.Text = texts[i];
				b.AutoSize = true;
				// texts and clicks are paired by index, so both arrays need the same length.
				b.Click += clicks[i];
				panel.Controls.Add(b);
			}
			return panel;
		}

		private RecipeTable Current
		{
			// The selected index points into the ID array kept in Tag, not into the display text.
			get { return recipeList.SelectedItem == null ? null : _manager.GetRecipe((int)((object[])recipeList.Tag)[recipeList.SelectedIndex]); }
		}

		private void Changed()
		{
			_project.ProjectSaved = false;
		}

		private void FillRecipes(int selectID)
		{
			int[] keys = _manager.GetKeys();
			// Sorting makes the list show recipes by ascending ID.
			Array.Sort(keys);
			object[] ids = new object[keys.Length];
			recipeList.Items.Clear();
			for (int i = 0; i < keys.Length; i++)
			{
				ids[i] = keys[i];
				recipeList.Items.Add(keys[i].ToString() + ": " + _manager.GetRecipe(keys[i]).Name);
			}
			recipeList.Tag = ids;
			int index = Array.IndexOf(keys, selectID);
			// Falls back to the first recipe when selectID is missing, or to no selection when
			// there are none; e.g. keys {1, 3} with selectID 5 select recipe 1.
			recipeList.SelectedIndex = index >= 0 ? index : (keys.Length > 0 ? 0 : -1);
			// ShowRecipe is called here as well because SelectedIndexChanged does not fire when
			// the index stays the same.
			ShowRecipe();
		}

		private void ShowRecipe()
		{
			RecipeTable recipe = Current;
			_filling = true;
			txtName.Text = recipe == null ? "" : recipe.Name;
			columnList.Items.Clear();
			rowGrid.Columns.Clear();
			rowGrid.Rows.Clear();
			if (recipe != null)
			{
				VariableManager vm = (VariableManager)_project.GetManager("VariableManager");
				// Grid column 0 holds the record name, and element columns follow in the recipe's
				// column order, which rowGrid_CellValueChanged relies on.
				rowGrid.Columns.Add("Name", "Record");
				foreach (RecipeColumn col in recipe.Columns)
				{
					Variable v = vm.GetVariable(col.Variable);
					// When the variable cannot be found, its name shows as empty.
					columnList.Items.Add(new ListViewItem(new string[] { col.Name, v == null ? "" : v.Name })).Tag = col;
					rowGrid.Columns.Add(col.Name, col.Name);
					rowGrid.Columns[rowGrid.Columns.Count - 1].ValueType = typeof(decimal);
				}
				RecipeColumn[] columns = recipe.Columns;
				foreach (RecipeRow row in recipe.Rows)
				{
					object[] values = new object[columns.Length + 1];
					values[0] = row.Name;
					for (int i = 0; i < columns.Length; i++) values[i + 1] = row.GetValue(columns[i]);
					// Each grid row keeps its RecipeRow in Tag for editing and deleting.
					rowGrid.Rows[rowGrid.Rows.Add(values)].Tag = row;
				}
			}
			_filling = false;
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			RecipeTable recipe = Current;
			// An empty or all-blank name is not stored, so the recipe keeps its previous name.
			if (_filling || recipe == null || txtName.Text.Trim().Length == 0) return;
			recipe.Name = txtName.Text.Trim();
			Changed();
		}

		private void addRecipe_Click(object sender, EventArgs e)
		{
			// Takes the lowest free ID from 1, e.g. IDs 1, 2 and 4 give 3.
			int id = 1;
			while (_manager.ContainsID(id)) id++;
			RecipeTable recipe = _manager.NewRecipeTable(id);
			recipe.Name = "Recipe" + id.ToString();
			Changed();
			FillRecipes(id);
		}

		private void deleteRecipe_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			_manager.Remove((int)((object[])recipeList.Tag)[recipeList.SelectedIndex]);
			Changed();
			FillRecipes(-1);
		}

		private void addColumn_Click(object sender, EventArgs e)
		{
			// Nothing happens once the recipe has COLUMN_MAX elements.
			if (Current == null || Current.ColumnCount >= RecipeTable.COLUMN_MAX) return;
			EditColumn(Current.NewColumn());
		}

		private void editColumn_Click(object sender, EventArgs e)
		{
			if (columnList.SelectedItems.Count == 1) EditColumn((RecipeColumn)columnList.SelectedItems[0].Tag);
		}

		private void EditColumn(RecipeColumn column)
		{
			Form dialog = new Form();
			dialog.Text = column.Name;
			dialog.ClientSize = new Size(360, 260);
			dialog.StartPosition = FormStartPosition.CenterParent;
			FieldEditorPanel panel = new FieldEditorPanel(column, _project);
			panel.Dock = DockStyle.Fill;
			// Edits in the panel mark the project unsaved as they happen; after the dialog closes,
			// the project is marked again and the view is rebuilt so new names and variables show.
			panel.Changed += delegate { Changed(); };
			Button close = new Button();
			close.Text = "Close";
			close.Dock = DockStyle.Bottom;
			close.DialogResult = DialogResult.OK;
			dialog.Controls.Add(panel);
			dialog.Controls.Add(close);
			dialog.ShowDialog(this);
			Changed();
			ShowRecipe();
		}

		private void deleteColumn_Click(object sender, EventArgs e)
		{
			if (Current == null || columnList.SelectedItems.Count != 1) return;
			Current.RemoveColumn((RecipeColumn)columnList.SelectedItems[0].Tag);
			Changed();
			ShowRecipe();
		}

		private void addRow_Click(object sender, EventArgs e)
		{
			if (Current == null) return;
			Current.NewRow();
			Changed();
			ShowRecipe();
		}

		private void deleteRow_Click(object sender, EventArgs e)
		{
			if (Current == null || rowGrid.CurrentRow == null) return;
			// The grid row's Tag gives the record to remove, and the view is rebuilt afterwards.
			Current.RemoveRow((RecipeRow)rowGrid.CurrentRow.Tag);
			Changed();
			ShowRecipe();
		}

		/// <summary>
		/// Column 0 is the record name, column i the value of element i - 1.
		/// </summary>
		private void rowGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (_filling || e.RowIndex < 0 || Current == null) return;
			RecipeRow row = (RecipeRow)rowGrid.Rows[e.RowIndex].Tag;
			object value = rowGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			// A cleared value cell stores 0; e.g. grid column 2 writes the value of element 1.
			if (e.ColumnIndex == 0)
				row.Name = Convert.ToString(value);
			else
				row.SetValue(Current.Columns[e.ColumnIndex - 1], value == null ? 0m : Convert.ToDecimal(value));
			Changed();
		}
	}
}
