/*
 * Checks a recipe view component before compiling and reports each problem it finds to the output
 * pad. Checked returns false at once if the source is not a recipe view. Otherwise it runs every
 * remaining check and clears a shared result flag on failure, so one pass reports all errors.
 * Table and record references are checked by TableType and RecordType, and a keyboard action that
 * opens a window must name an existing base screen. CheckVarID reports through the _outputPad
 * field, so Checked must set that field before calling it.
 */
using System;
using System.Collections;
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for SF_RecipeViewChecked.
	/// </summary>
	public class SF_RecipeViewChecked : SF_ComponentChecked
	{
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_RecipeView.Resource.Check";

		private IOutputPad _outputPad;

		public SF_RecipeViewChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			bool result = true;

			//Set the resource file to be called
			string strErrorMsg = null;
			string strErrorMsg1 = null;
			string strErrorMsg2 = null;

			IPropertyService prService = (IPropertyService)ServiceManager.GetService(ServiceManager.Services.PropertyService);
			string tmpLanguage = ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name is the fixed prefix with the current UI language appended, so
			// messages come out in the workbench language.
			ResourceManager _rm = new System.Resources.ResourceManager(ResourceSpace + tmpLanguage, this.GetType().Assembly);
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService(ServiceManager.Services.WorkbenchService);
			// The pad is looked up again on every call and kept in a field because CheckVarID
			// writes its messages through it.
			_outputPad = (IOutputPad) ws.PadViewManager.FindViewByID("OutputPad");

			SF_RecipeView component = source as SF_RecipeView;
			RecipeManager rm = (RecipeManager)project.GetManager("RecipeManager"); ;

			// When the source is not a recipe view, the base check and all later checks are
			// skipped and false is returned at once.
			if (component == null)
			{
				_outputPad.Message( new ComponentErrorMessage ( _rm.GetString("ErrorMessage"),  project, source.GetScreen(), source ) );
				return false;
			}
			// A base failure only clears the result, so the recipe-specific checks below still run
			// and report their own errors.
			if(!base.Checked(project, source))
			{
				result = false;
			}

			// Builds a lookup of recipe key to recipe so the constant table ID can be resolved;
			// Hashtable.Add throws if a key repeats.
			Hashtable MyRecipeTable=new Hashtable();
			foreach(int i in rm.GetKeys())
			{
				MyRecipeTable.Add( i, rm.GetRecipe(i) );			
			}

			if(component.PropRecipeDataSource.TableType == 0)//Index mode is ConstIndex, table number must be valid
			{
				// The Hashtable indexer returns null for a missing key, so an unknown TableID
				// reaches the null branch instead of throwing.
				RecipeTable table = (RecipeTable)MyRecipeTable[component.PropRecipeDataSource.TableID];
				if(table == null)
				{
					string strErrorMessage = String.Format (_rm.GetString("ErrorMessage6"), source.Name);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					result = false;
				}
				else if(component.PropRecipeDataSource.RecordType == 1)//Record number comes from a variable, check the variable
				{
					// The record variable is checked only when the table exists; a missing table
					// has already been reported.
					strErrorMsg = _rm.GetString("ErrorMessage3");
					strErrorMsg1 = _rm.GetString("ErrorMessage4");
					strErrorMsg2 = _rm.GetString("ErrorMessage5");
					if(!CheckVarID(project, source, component.PropRecipeDataSource.RecordVarID, strErrorMsg, strErrorMsg1, strErrorMsg2))
					{
						result = false;
					}
				}
			}
			else//Table number comes from a variable
			{
				//Check the table index variable
				strErrorMsg = _rm.GetString("ErrorMessage0");
				strErrorMsg1 = _rm.GetString("ErrorMessage1");
				strErrorMsg2 = _rm.GetString("ErrorMessage2");
				// The table variable is checked first, then the record variable is checked
				// whatever that first result was.
				if(!CheckVarID(project, source, component.PropRecipeDataSource.TableVarID, strErrorMsg, strErrorMsg1, strErrorMsg2))
				{
					result = false;
				}

				if(component.PropRecipeDataSource.RecordType == 1)//Record number comes from a variable, check the variable
				{
					strErrorMsg = _rm.GetString("ErrorMessage3");
					strErrorMsg1 = _rm.GetString("ErrorMessage4");
					strErrorMsg2 = _rm.GetString("ErrorMessage5");
					if(!CheckVarID(project, source, component.PropRecipeDataSource.RecordVarID, strErrorMsg, strErrorMsg1, strErrorMsg2))
					{
						result = false;
					}
				}
			}

			//Legality checking
			if(component.PropKeyboard.Action == KeyboardAction.Window)//Calls a screen and the screen must exist
			{
				// Looks up the screen by number; a missing screen reports ErrorMessage7, and a
				// screen that is not a base screen reports ErrorMessage8.
				BaseScreen screen = project.Screens.GetScreen(component.PropKeyboard.ScreenNo);
				if ( screen==null )
				{
					string strErrorMessage = String.Format (_rm.GetString("ErrorMessage7"), component.Name);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					result = false;
				}
				else if ( screen.ScreenType != ScreenTypes.BaseScreen )
				{
					string strErrorMessage = String.Format (_rm.GetString("ErrorMessage8"), component.Name);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Check the legality of the variablees
		/// </summary>
		private bool CheckVarID(IProject project, BaseComponent source, Guid index, string EmptyText, string NotExistText, string NotSupportText)
		{
			// An index equal to the default Guid means no variable was chosen, and it is reported
			// with EmptyText.
			if(index == new Guid())
			{
				string strErrorMessage = string.Format(EmptyText , source.Name);
				_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
				return false;
			}
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			Variable var = vm.GetVariable(index);
			if(var == null)
			{
				string strErrorMessage = string.Format(NotExistText , source.Name);
				_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
				return false;
			}
			else if(var.Type == (int)DataTypes.Bit || var.Type == (int)DataTypes.Time)
			{
				// The message is formatted with the component name as {0} and the rejected data
				// type name as {1}, for example a Time variable.
				string message = string.Format(NotSupportText , source.Name, ((DataTypes)var.Type).ToString());
				_outputPad.Message( new ComponentErrorMessage(message, project, source.GetScreen(), source) );
				return false;
			}
			return true;
		}
	}
}
