/*
 * Validates every assist button in a project and reports each problem to the output pad as an
 * error. Checked first walks the global buttons, then the local buttons of each screen by page
 * code. It asks each button to check itself through DataChecking, passing a shared message list
 * and a resource manager chosen by UI language. Messages from a failing button are formatted with
 * the button key, plus the page code for local buttons. The result is false if any button fails,
 * but every button is still checked.
 */
namespace Vallera.DalmeRio.Compiler {
	using System.Text;
	using System.Data;
	using System.CodeDom;
    using System.Collections;
	using System.Windows.Forms;
    using System.Resources;

    using Vallera.DalmeRio.Component;
    using Vallera.DalmeRio.Project;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.UI;

	public class AuxiliaryButtonDataChecked {

		public AuxiliaryButtonDataChecked()
		{

		}

        public bool Checked(IProject project)
        {
            bool result = true;
            ArrayList msg = new ArrayList();

            AssistButtonManager assistButtonManager = (AssistButtonManager)project.GetManager("AssistButtonManager");

            WorkbenchService finder = ServiceManager.WorkbenchService;
            PropertyService ps = ServiceManager.PropertyService;

            IOutputPad outputPad = (IOutputPad)finder.PadViewManager.FindViewByID("OutputPad");

            // The resource base name ends with the UI language, so each language loads its own
            // resource set.
            string rmPath = "Vallera.DalmeRio.Project.DataCheck.AssistButtonDataChecked." + finder.UiLanguage;

            ResourceManager rm = new ResourceManager(rmPath, GetType().Assembly);
            
            AssistButton[] globalButton = assistButtonManager.GetGlobalButtons();
            outputPad.Message("Global Button Checking...");
            foreach( AssistButton button in globalButton )
            {
                if( button.DataChecking(project, rm, msg) == false )
                {
                    result = false;
                    foreach( string s in msg )
                    {
                        string strMsg = string.Format(rm.GetString("Msg1"), button.KeyName, s) ;
                        outputPad.Message(new ErrorMessage(strMsg));
                    }
                    // Clearing here keeps one button's messages from being reported again under
                    // the next failing button.
                    msg.Clear();
                }
            }
            outputPad.Message("Local Button Checking...");


            foreach (BaseScreen screen in project.Screens)
            {
                AssistButton[] buttons = assistButtonManager.GetButtons(screen.PageCode);
                foreach (AssistButton button in buttons)
                {
                    if (button.DataChecking(project, rm, msg) == false)
                    {
                        result = false;
                        foreach (string s in msg)
                        {
                            string strMsg = string.Format(rm.GetString("Msg2"), screen.PageCode, button.KeyName, s);
                            outputPad.Message(new ErrorMessage(strMsg));
                        }
                        msg.Clear();
                    }
                }
            }

            return result;
        }
	}
}
