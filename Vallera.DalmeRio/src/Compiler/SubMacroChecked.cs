/*
 * Checks that every sub-macro of the project translates: each one's code is run through
 * MacroManager.MacroMacroTranslate into a scratch MemoryStream that is then thrown away. Each
 * failure posts a localized error naming the sub-macro ID to the output pad, and the result is
 * false if any failed.
 */
using System;
using System.Text;
using System.Collections;
using Vallera.DalmeRio.Project.F7000;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio;
using System.Resources;

namespace Vallera.DalmeRio.Compiler
{	
	public class SubMacroChecked
	{
		private ResourceManager rm;

		public SubMacroChecked()
		{
		}

		public bool Checked(Vallera.DalmeRio.Project.IProject project)
		{
			bool _Success = true;
			WorkbenchService _wbs = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad _op = (IOutputPad)_wbs.PadViewManager.FindViewByID("OutputPad") ;
			PropertyService _ps = (PropertyService)ServiceManager.GetService("PropertyService") ;
			String _UI = ServiceManager.WorkbenchService.UiLanguage;
			// The message set is chosen by appending the current UI language to the resource base
			// name.
			rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.SubMacroChecked.SubMacro_"+_UI,this.GetType().Assembly);

			SubMacroManager SMM = (SubMacroManager)project.GetManager("SubMacroManager");
			MacroManager	MM	= MacroManager.GetMacroManager;
			int[] _id = SMM.GetAllSubMacroID();
			// One list is passed to every translation call, not a new one per sub-macro.
			ArrayList _index = new ArrayList();
			foreach (int i in _id)
			{
				SubMacroObject SMO = SMM.GetSubMacro(i);
				MemoryStream _fs =new MemoryStream();
				if(!MM.MacroMacroTranslate(i,SMO.MacroCode,_index,_fs))
				{
					_Success = false;
					_op.Message(new ErrorMessage(string.Format(rm.GetString("Msg1"),i)));
				}
				_fs.Close();
			}

			rm.ReleaseAllResources();
			return _Success;
		}
	}
}
