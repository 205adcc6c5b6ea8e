/*
 * Checks a keyboard-button component while the project is checked. When the source is not an
 * SF_KeyboardButton, it writes a localized error to the output pad. It then runs the base
 * component checks. The result is false if either check failed. The message text comes from a
 * resource set picked by the workbench UI language.
 */
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;


namespace Vallera.DalmeRio.Compiler
{
    public class SF_KeyboardButtonChecked :SF_ComponentChecked
    {
        public SF_KeyboardButtonChecked()
        {
        }

        const string ResourceSpace = "Vallera.DalmeRio.Component.SF_KeyboardLabel.Resource.";
        /// <summary>
        /// Checked the project.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public override bool Checked(IProject project, BaseComponent source)
        {
            bool isPass = true;
            WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
            Vallera.DalmeRio.UI.IOutputPad _outputPad = (Vallera.DalmeRio.UI.IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

            // The resource base name is ResourceSpace followed by the current UI language, so each
            // language has its own resource set, looked up in this assembly.
            string resourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
            ResourceManager rm = new ResourceManager(resourceName, this.GetType().Assembly);

            if (source as SF_KeyboardButton == null)
            {
                // The "ErrorMsg0" text is shown with the project, screen and component attached,
                // so the output pad entry points at the failing component.
                string message = rm.GetString("ErrorMsg0");
                _outputPad.Message(new ComponentErrorMessage(message, project,
                    source.GetScreen(), source));
                isPass = false;
            }

            // The base checks run even after the type check fails, so one pass reports every
            // problem instead of stopping at the first.
            if (!base.Checked(project, source))
            {
                isPass = false;
            }

            return isPass;
        }
    }

}
