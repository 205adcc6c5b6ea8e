/*
 * Brings forward the recipe editor already open for the project given as the parameter, or creates
 * and shows a new one when no open RecipeEditor is bound to it.
 */
using System.Windows.Forms;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Project.F7000
{
	public class ShowRecipeEditorCommand : ICommand
	{
		public ShowRecipeEditorCommand()
		{
		}


		public void Run(object param)
		{
			WorkbenchService _bench = (WorkbenchService) ServiceManager.GetService("WorkbenchService");

			Form[] windows = _bench.Forms;
			foreach( Form w in windows )
			{
				if( w is RecipeEditor )
				{
					RecipeEditor _editor = (RecipeEditor) w;
					if( _editor.IProject == (IProject) param )
					{
						 _bench.ShowDocument(w);
						return;
					}
				}
			}

			// The parameter must be an IProject; the cast throws otherwise.
			RecipeEditor _new = new RecipeEditor((IProject) param);
			_bench.ShowDocument(_new);
		}
	}
}
