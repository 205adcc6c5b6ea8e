using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Xunit;

namespace Vallera.Tests.Managers
{
	/// <summary>The recipe editor's element dialog, through the field panel it opens for an element.</summary>
	public class RecipeElementTests
	{
		[Fact]
		public void ElementListsWordVariable()
		{
			F7Project project = Designer.NewProject();
			Variable v = Designer.AddVariable(project, "Speed", DataTypes.Word, "LW12");
			RecipeColumn column = ((RecipeManager)project.GetManager("RecipeManager")).NewRecipeTable(1).NewColumn();
			Type panel = typeof(RecipeColumn).Assembly.GetType("Vallera.DalmeRio.Project.F7000.FieldEditorPanel");
			Control editor = (Control)Activator.CreateInstance(panel, column, project, new string[0]);

			VarComboBox box = editor.Controls.OfType<VarComboBox>().Single();
			LookUpEdit list = box.Controls.OfType<LookUpEdit>().Single();
			Assert.Contains(v.ID, ((IList)list.Properties.DataSource).Cast<TagRecord>().Select(r => r.Id));
		}
	}
}
