/*
 * Validates an SF_RecipeNumeric component before compilation. Each problem goes to the output pad
 * as a ComponentErrorMessage, and the result is false if any check failed. Checked loads its
 * messages from a resource set named by the check resource space plus the UI language. It then
 * runs the base checks, checks the recipe data source, and checks the keyboard target screen.
 * CheckVarID writes through the _outputPad that Checked looks up, so it depends on Checked having
 * set that field first.
 */
using System;
using System.Text;
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_RecipeNumericChecked : SF_ComponentChecked
	{
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeNumeric.Resource.Check";
		/// <summary>
		/// Set on each Checked call and only valid after that.
		/// </summary>
		private IOutputPad _outputPad;

		public SF_RecipeNumericChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool ret = true;
			string Text, Text1, Text2;
			IPropertyService proService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string res_space_str = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager res = new ResourceManager(res_space_str, this.GetType().Assembly);
			WorkbenchService WS = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)WS.PadViewManager.FindViewByID("OutputPad");

			SF_RecipeNumeric com = source as SF_RecipeNumeric;
			// Any other source type is reported and rejected at once, without running the base or
			// property checks.
			if (com == null)
			{
				string strMessage = res.GetString("ErrorMessage");
				_outputPad.Message(new ComponentErrorMessage(strMessage, project, source.GetScreen(), source));
				ret = false;
				return ret;
			}
			// Later failures only clear ret and do not return, so every problem is reported in one
			// pass.
			if (!base.Checked(project, source))
			{
				ret = false;
			}
			// Table type 0 names a fixed table that must exist in the RecipeManager; any other
			// type takes the table from a variable.
			if (com.PropRecipeDataSource.TableType == 0)
			{
				RecipeManager manager = (RecipeManager)project.GetManager("RecipeManager");
				if (!manager.ContainsID(com.PropRecipeDataSource.TableID))
				{
					Text = string.Format(res.GetString("ErrorMessage6"), source.Name);
					_outputPad.Message(new ComponentErrorMessage(Text, project, source.GetScreen(), source));
					ret = false;
				}
				else
				{
					RecipeTable recipe = manager.GetRecipe(com.PropRecipeDataSource.TableID);
					if (com.PropRecipeDataSource.RecordType == 0)
					{
						// A fixed record must be a valid row index: with 5 rows, RecordID 4 passes
						// and 5 fails. ElementID is checked the same way against the column count
						// below.
						if (com.PropRecipeDataSource.RecordID > recipe.RowCount - 1)
						{
							Text = string.Format(res.GetString("ErrorMessage7"), source.Name);
							_outputPad.Message(new ComponentErrorMessage(Text, project, source.GetScreen(), source));
							ret = false;
						}
					}
					else
					{
						Text = res.GetString("ErrorMessage3");
						Text1 = res.GetString("ErrorMessage4");
						Text2 = res.GetString("ErrorMessage5");
						if (!CheckVarID(project, source, com.PropRecipeDataSource.RecordVarID, Text, Text1, Text2))
						{
							ret = false;
						}
					}
					if (com.PropRecipeDataSource.ElementID > recipe.ColumnCount - 1)
					{
						Text = string.Format(res.GetString("ErrorMessage8"), source.Name);
						_outputPad.Message(new ComponentErrorMessage(Text, project, source.GetScreen(), source));
						ret = false;
					}
				}
			}
			else
			{
				// With a variable table, no row or column range is checked. Only the table
				// variable is verified, plus the record variable when the record type is 1.
				Text = res.GetString("ErrorMessage0");
				Text1 = res.GetString("ErrorMessage1");
				Text2 = res.GetString("ErrorMessage2");
				if (!CheckVarID(project, source, com.PropRecipeDataSource.TableVarID, Text, Text1, Text2))
				{
					ret = false;
				}
				if (com.PropRecipeDataSource.RecordType == 1)
				{
					Text = res.GetString("ErrorMessage3");
					Text1 = res.GetString("ErrorMessage4");
					Text2 = res.GetString("ErrorMessage5");
					if (!CheckVarID(project, source, com.PropRecipeDataSource.RecordVarID, Text, Text1, Text2))
					{
						ret = false;
					}
				}
			}

			// A window action must target an existing screen whose type is Dialog.
			if (com.PropKeyboard.Action == KeyboardAction.Window)
			{
				BaseScreen screen = project.Screens.GetScreen(com.PropKeyboard.ScreenNo);
				if (screen == null)
				{
					string strMessage = string.Format(res.GetString("ErrorMessage9"), com.Name);
					_outputPad.Message(new ComponentErrorMessage(strMessage, project, source.GetScreen(), source));
					ret = false;
				}
				else if (screen.ScreenType != ScreenTypes.Dialog)
				{
					string strMessage = string.Format(res.GetString("ErrorMessage10"), com.Name);
					_outputPad.Message(new ComponentErrorMessage(strMessage, project, source.GetScreen(), source));
					ret = false;
				}
			}
			return ret;
		}

		/// <summary>
		/// Reports the first step that fails, with the message formatted with the component name.
		/// The steps reject an empty Guid, then a Guid the VariableManager does not know, then a
		/// Bit variable, whose type name is passed as the second format argument. Returns true only
		/// when all three pass.
		/// </summary>
		private bool CheckVarID(IProject project, BaseComponent source, Guid index, string EmptyText, string NotExistText, string NotSupportText)
		{
			if (index == Guid.Empty)
			{
				string message = string.Format(EmptyText, source.Name);
				_outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
				return false;
			}
			VariableManager manager = (VariableManager)project.GetManager("VariableManager");
			Variable var = manager.GetVariable(index);
			if (var == null)
			{
				string message = string.Format(NotExistText, source.Name);
				_outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
				return false;
			}
			else if (var.Type == (int)DataTypes.Bit)
			{
				string message = string.Format(NotSupportText, source.Name, ((DataTypes)var.Type).ToString());
				_outputPad.Message(new ComponentErrorMessage(message, project, source.GetScreen(), source));
				return false;
			}
			return true;
		}
	}
}
