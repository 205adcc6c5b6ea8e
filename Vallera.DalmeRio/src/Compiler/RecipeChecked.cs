using System;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Checks the recipes: every column needs an existing variable, and a column that uses a
	/// range needs its minimum not above its maximum.
	/// </summary>
	public class RecipeChecked
	{
		public RecipeChecked()
		{
		}

		public bool Checked(Project.IProject project)
		{
			bool passed = true;
			Service.WorkbenchService ws = (Service.WorkbenchService)Service.ServiceManager.GetService("WorkbenchService");
			UI.IOutputPad outputPad = (UI.IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");
			string uiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.RecipeChecked.Recipe_" + uiLanguage, this.GetType().Assembly);
			RecipeManager recipeManager = (RecipeManager)project.GetManager("RecipeManager");
			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");

			foreach (RecipeTable recipe in recipeManager.GetRecipes())
			{
				foreach (RecipeColumn col in recipe.Columns)
				{
					// Msg0: recipe {0}, column {1} has no variable or an unknown one.
					if (varManager.GetVariable(col.Variable) == null)
					{
						outputPad.Message(new ErrorMessage(string.Format(rm.GetString("Msg0"), recipe.Name, col.Name)));
						passed = false;
					}
					// Msg1: recipe {0}, column {1} has a minimum above its maximum.
					if (col.UseRange && col.MinValue > col.MaxValue)
					{
						outputPad.Message(new ErrorMessage(string.Format(rm.GetString("Msg1"), recipe.Name, col.Name)));
						passed = false;
					}
				}
			}
			return passed;
		}
	}
}
