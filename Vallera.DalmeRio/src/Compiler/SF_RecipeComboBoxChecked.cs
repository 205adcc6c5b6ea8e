/*
 * Validates an SF_RecipeComboBox component. Each problem is reported as a ComponentErrorMessage on
 * the output pad, and the method returns false if any check failed. Checked loads localized
 * message templates for the current UI language and runs the base component checks. It then checks
 * the data-source variables that the operate mode needs, and finally the keyboard's target screen.
 * CheckVarID is shared by the variable checks and writes to the output pad that Checked looks up
 * first. Later checks still run after a failure, so one call can report several errors.
 */
using System;
using System.Resources;
using System.Collections;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_RecipeComboBoxChecked : SF_ComponentChecked
	{
  		/// <summary>
  		/// Base name of the check message resources. The UI language string is appended to it to
  		/// pick the resource set.
  		/// </summary>
  		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeComboBox.Resource.Check";
		/// <summary>
		/// Looked up at the start of every Checked call, before CheckVarID can report through it.
		/// </summary>
		private IOutputPad _outputPad = null;

		public SF_RecipeComboBoxChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			// Only ever cleared, never reset to true, so every check runs and all failures are
			// reported in one pass.
			bool result = true;
			
			string emptyText;
			string notExistText;
			string notSupportText;

			IPropertyService ps = (IPropertyService) ServiceManager.GetService("PropertyService");

			string lang = ResourceSpace + (string) ServiceManager.WorkbenchService.UiLanguage;
			ResourceManager c = new ResourceManager(lang, this.GetType().Assembly);

			// 錯誤訊息
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			this._outputPad = (IOutputPad) ws.PadViewManager.FindViewByID("OutputPad");


			// 目標轉型
			SF_RecipeComboBox com = source as SF_RecipeComboBox;
			// A source of any other type gets a generic error, and no further checks run.
			if (com == null)
			{
				this._outputPad.Message(new ComponentErrorMessage(c.GetString("ErrorMessage"), project, source.GetScreen(), source));
				return false;
			}

			// 基本檢查
			if (!base.Checked(project, source)) result =  false;

			// recipe list
			if(com.PropRecipeComboBox.OperateMode == ComOperateMode.ReadRecipeList)
			{
				emptyText = c.GetString("ErrorMessage0");
				notExistText = c.GetString("ErrorMessage1");
				notSupportText = c.GetString("ErrorMessage2");

				// In recipe-list mode only the table variable is validated. The record variable is
				// not checked.
				if (!CheckVarID(project, source, com.PropRecipeDataSource.TableVarID, emptyText, notExistText, notSupportText)) result = false;
			}
			// load recipe var
			else
			{
				// A constant table must name a recipe that exists in the project's recipe manager.
				if(com.PropRecipeDataSource.TableType == (int) DataSourceType.Constant)
				{
					RecipeManager recipemanager = (RecipeManager) project.GetManager("RecipeManager");

					// The recipes are copied into a Hashtable keyed by id. Indexing a missing key
					// yields null, so an unknown TableID, or a key whose recipe is null, is
					// reported with ErrorMessage6.
					Hashtable ht = new Hashtable();
					foreach(int i in recipemanager.GetKeys())
					{
						ht.Add(i, recipemanager.GetRecipe(i));
					}

					if(ht[com.PropRecipeDataSource.TableID] == null)
					{
						string t = string.Format(c.GetString("ErrorMessage6"), source.Name);
						this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

						result = false;
					}
				}
				else
				{
					emptyText = c.GetString("ErrorMessage0");
					notExistText = c.GetString("ErrorMessage1");
					notSupportText = c.GetString("ErrorMessage2");
					
					if (!CheckVarID(project, source, com.PropRecipeDataSource.TableVarID, emptyText, notExistText, notSupportText)) result = false;
				}

				// Every non-list mode also needs a valid record variable, whether the table is
				// constant or variable.
				emptyText = c.GetString("ErrorMessage3");
				notExistText = c.GetString("ErrorMessage4");
				notSupportText = c.GetString("ErrorMessage5");

				if (!CheckVarID(project, source, com.PropRecipeDataSource.RecordVarID, emptyText, notExistText, notSupportText)) result = false;
			}

			// keyboard action screen no
			if (com.PropKeyboard.Action == KeyboardAction.Window)
			{
				// The Window keyboard action must point at an existing screen (ErrorMessage7
				// otherwise), and that screen must be a dialog (ErrorMessage8 otherwise).
				BaseScreen scr = project.Screens.GetScreen(com.PropKeyboard.ScreenNo);
				if (scr == null)
				{
  					string t = string.Format(c.GetString("ErrorMessage7"), com.Name);
					this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

					result = false;
				}
				else if (scr.ScreenType != ScreenTypes.Dialog)
				{
  					string t = string.Format(c.GetString("ErrorMessage8"), com.Name);
					this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Runs three tests and stops at the first failure: an empty Guid, an id the
		/// VariableManager does not know, then a Float or String type. Every message gets the
		/// component name as {0}.
		/// </summary>
		private bool CheckVarID(IProject project, BaseComponent source, Guid index, string EmptyText, string NotExistText, string NotSupportText)
		{
			if(index ==  Guid.Empty)
			{
				string t = string.Format(EmptyText, source.Name);
				this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

				return false;
			}

			VariableManager varmanager = (VariableManager) project.GetManager("VariableManager");
			Variable var = varmanager.GetVariable(index);
			if (var == null)
			{
				string t = string.Format(NotExistText, source.Name);
				this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

				return false;
			}	
			
			if(var.Type == (int)DataTypes.Float || var.Type == (int)DataTypes.String) 
			{
				// The unsupported-type message also receives the type name as {1}.
				string t = string.Format(NotSupportText, source.Name, ((DataTypes)var.Type).ToString());
				this._outputPad.Message(new ComponentErrorMessage(t, project, source.GetScreen(), source));

				return false;
			}

			return true;
		}
	}
}
