/*
 * Checks a recipe table view before compiling. When TableType is 1, the table variable must exist;
 * the group variable must exist in every case. Each failure posts a message to the output pad and
 * sets the result to false, and both checks still run so that both errors can be reported.
 */
using System.Resources;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class SF_RecipeTableViewChecked : Compiler.SF_ComponentChecked
	{
		public SF_RecipeTableViewChecked()
		{
		}

		public override bool Checked( Project.IProject project , BaseComponent source )
		{
			bool isOK =true;

			IPropertyService ps=(IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService _workService=(WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad _outputPad=(IOutputPad)_workService.PadViewManager.FindViewByID("OutputPad");
			Project.F7000.VariableManager vm=(Project.F7000.VariableManager)project.GetManager("VariableManager");

			string lang=ServiceManager.WorkbenchService.UiLanguage;//ini檔讀取系統語言
			// The resource name is built from "Checked_" plus the UI language.
			ResourceManager resource=new ResourceManager(
				"Vallera.DalmeRio.Component.SF_RecipeTableView.Resource.Checked_"+lang,
				base.GetType().Assembly);

			SF_RecipeTableView compt=source as SF_RecipeTableView;
			Project.F7000.Variable vari=null;
			// Only TableType 1 reads its table from a variable, so only that case checks
			// TableVarID.
			if( compt.RecipeDataSource.TableType == 1 )
			{
				vari=vm.GetVariable( compt.RecipeDataSource.TableVarID );
				if(vari==null)//tag
				{
					string msg=string.Format(resource.GetString("Msg1"),compt.Name);
					_outputPad.Message(
						new ComponentErrorMessage( msg , project , compt.GetScreen() , compt )
						);
					isOK=false;
				}
			}
			// GroupID is checked whatever the table type is.
			vari=vm.GetVariable( compt.GroupID );
			if( vari == null )
			{
				string errMsg=string.Format( resource.GetString("Msg2") , compt.Name );
				_outputPad.Message(
					new ComponentErrorMessage( errMsg ,
					project , compt.GetScreen() , compt)
					);
				isOK=false;
			}
			return isOK;
		}
	}
}
