/*
 * Checks a display-date component before compilation by relying only on the base component check.
 * It also stores the workbench service, the output pad and the source cast to SF_DisplayDate in
 * fields.
 */
using System.Resources;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
    [Reg(true, "", "")] 
    public class SF_DisplayDateChecked:SF_ComponentChecked
    {
        private WorkbenchService _ws;
        private IOutputPad _outputPad;
        private SF_DisplayDate _component;

        public SF_DisplayDateChecked()
		{
		}

        public override bool Checked(IProject project, BaseComponent source)
		{
			bool Check = true;
			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
            // `as` gives null when the source is not an SF_DisplayDate, and nothing is reported
            // for that here.
            _component = source as SF_DisplayDate;
			if (!base.Checked(project, source))
			{
				Check = false;
			}
			return Check;
        }
    }
}
