/*
 * Creates the recipe editor's FieldEditorPanel for a column by reflection, from its type name and
 * Activator, and checks the controls it builds. The variable list offers the project's word
 * variable, and the name box refuses an empty or taken name and accepts a new one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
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

		[Fact]
		public void NameRowRefusesEmptyAndTakenName()
		{
			F7Project project = Designer.NewProject();
			RecipeTable table = ((RecipeManager)project.GetManager("RecipeManager")).NewRecipeTable(1);
			RecipeColumn speed = table.NewColumn();
			speed.Name = "Speed";
			table.NewColumn().Name = "Temp";
			Type panel = typeof(RecipeColumn).Assembly.GetType("Vallera.DalmeRio.Project.F7000.FieldEditorPanel");
			Control editor = (Control)Activator.CreateInstance(panel, speed, project, new string[0]);
			TextBox name = editor.Controls.OfType<TextBox>().Single(b => b.Text == "Speed");
			// Validation is raised by calling Control.OnValidating through reflection, as leaving
			// the box would.
			MethodInfo leave = typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance);
			int refusals = 0;
			Timer timer = new Timer();
			timer.Interval = 200;
			// A refused name opens a form titled Error; every 200 ms this timer counts one and
			// closes it so validation can return.
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == "Error")
					{
						refusals++;
						f.Close();
						break;
					}
			};
			timer.Start();
			foreach (string text in new string[] { "", "Temp" })
			{
				name.Text = text;
				leave.Invoke(name, new object[] { new CancelEventArgs() });
				Assert.Equal("Speed", speed.Name);
				Assert.Equal("Speed", name.Text);
			}
			timer.Stop();
			// With the timer stopped, only a text change follows, yet the final check expects
			// Tempo in the column, so the panel takes the name without validation.
			name.Text = "Tempo";
			Assert.Equal(2, refusals);
			Assert.Equal("Tempo", speed.Name);
		}
	}
}
