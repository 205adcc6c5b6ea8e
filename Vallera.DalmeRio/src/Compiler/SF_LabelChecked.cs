/*
 * Checks a label component by running only the base component checks and returning their result.
 * On each call it also caches the workbench service, the output pad and the source cast to
 * SF_Label in fields.
 */
using System.Resources;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Compiler
{
    public class SF_LabelChecked : SF_ComponentChecked
    {
        WorkbenchService _ws;
        Vallera.DalmeRio.UI.IOutputPad _outputPad;

        SF_Label _component;
        public SF_LabelChecked()
        {

        }

        /// <summary>
        /// Checked the project.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public override bool Checked(IProject project, BaseComponent source)
        {
            bool isPass = true;
            _ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            _outputPad = (Vallera.DalmeRio.UI.IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");

           // The as-cast gives null for a component that is not an SF_Label, and no error is
           // reported for that case here.
           _component = source as SF_Label;

            // The result depends only on the base checks; no label-specific rule is applied.
            if (!base.Checked(project, source))
            {
                isPass = false;
            }
            return isPass;
        }
    }
}
