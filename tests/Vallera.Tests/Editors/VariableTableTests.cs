using System.Collections;
using System.Reflection;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Xunit;

namespace Vallera.Tests.Editors
{
	/// <summary>The project tree's variable table: its new row adds a variable and a cell edit changes one in the project.</summary>
	public class VariableTableTests
	{
		const int NewItemRow = -2147483647;	// the grid's handle of the row for new records

		[Fact]
		public void NewRowAddsVariableAndCellEditUpdatesIt()
		{
			F7Project project = Designer.NewProject();
			XmlDocument tree = new XmlDocument();
			tree.Load(project.GetProjectTree());
			XmlElement module = (XmlElement)tree.SelectSingleNode("//Node[@Name='Variable']/Module");
			Assert.Equal(typeof(ShowVariableViewCommand).FullName, module.GetAttribute("ClassType"));
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");

			VariableView view = new VariableView();	// as the command opens it
			view.Project = project;
			GridView grid = (GridView)((GridControl)view.Controls[0]).MainView;
			Designer.AddVariable(project, "Lamp", DataTypes.Bit, "LW3.1");	// the table follows the manager
			Assert.Equal(1, grid.RowCount);
			// an editor's value is stored as the grid posts it; leaving the row commits it
			MethodInfo post = typeof(GridView).GetMethod("SetValue", BindingFlags.NonPublic | BindingFlags.Instance);
			GridColumn name = grid.Columns[1], address = grid.Columns[4], comment = grid.Columns[7];
			grid.FocusedRowHandle = NewItemRow;
			post.Invoke(grid, new object[] { NewItemRow, name, "Pump" });
			post.Invoke(grid, new object[] { NewItemRow, address, "LW3.2" });
			grid.FocusedRowHandle = 0;

			Variable pump = vm.GetVariable("Pump");
			Assert.Equal("LW3.2", pump.RegisterString);
			Assert.Equal(2, grid.RowCount);
			int row = 0;
			while (grid.GetDataRow(row)["Name"].ToString() != "Pump")
				row++;
			Assert.True((bool)grid.GetDataRow(row)["Valid"]);
			grid.FocusedRowHandle = row;
			post.Invoke(grid, new object[] { row, comment, "main pump" });
			Assert.Equal("main pump", vm.GetVariable(pump.ID).Comment);
			post.Invoke(grid, new object[] { row, address, "QQ99" });	// no such register: the row is marked invalid
			Assert.False((bool)grid.GetDataRow(row)["Valid"]);
		}

		/// <summary>A grid's variable picker set to word variables offers the project's word variable and not its bit.</summary>
		[Fact]
		public void VariablePickerOffersOnlyTheTypeItIsSetTo()
		{
			F7Project project = Designer.NewProject();
			Designer.AddVariable(project, "Lamp", DataTypes.Bit, "LW3.1");
			Designer.AddVariable(project, "Speed", DataTypes.Word, "LW12");
			RepositoryItemVarLookUp item = new RepositoryItemVarLookUp();
			item.Project = project;
			item.Word = true;
			LookUpEdit editor = (LookUpEdit)item.CreateEditor();
			Assert.Equal("Speed", ((TagRecord)Assert.Single((IList)editor.Properties.DataSource)).Name);
		}
	}
}
