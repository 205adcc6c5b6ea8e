/*
 * Validates a circle component before compiling. It looks up the workbench service and its output
 * pad, keeps them in fields along with the cast component, and returns whatever the base component
 * check returns.
 */
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using GraphComponent= Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_CircleChecked : SF_ComponentChecked
	{
		#region Field of my method
		private WorkbenchService			_ws;					
		private IOutputPad					_outputPad;			
		private SF_Circle					_component;	
		#endregion

		#region method of my 
		public SF_CircleChecked()
		{
		}
		
		/// <param name="project"></param>
		/// <param name="source"></param>
		public override bool Checked(IProject project, BaseComponent source)
		{
			bool ret = true;

			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");

			// The as cast leaves _component null when source is not an SF_Circle; nothing in this
			// method stops on that.
			_component = source as SF_Circle;
            
			if(!base.Checked(project, source))
			{
				ret = false;
			}

			return ret;
		}
		#endregion
	}
}
