/*
 * Checks that the component handed in is an SF_Rectangle. On a mismatch it reports an error to the
 * workbench output pad and returns false; otherwise it returns whatever the base component checks
 * decide.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Description for SF_RectangleChecked.
	/// </summary>
	public class SF_RectangleChecked : SF_ComponentChecked
	{
		private WorkbenchService _ws;
		private IOutputPad _outputPad;

		private SF_Rectangle _component;

		public SF_RectangleChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
        {
            bool retVal = true;

            // The service and pad are looked up on each call and kept in fields for the rest of
            // the check.
            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");

            _component = source as SF_Rectangle;

            if (_component == null)
            {
                _outputPad.Message(new ComponentErrorMessage("物件型態不符!", project, source.GetScreen(), source));
                return false;
            }

            if (base.Checked(project, source) == false)
            {     
                retVal = false;
            }
            return retVal;
        }
     }
}
