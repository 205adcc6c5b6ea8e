/*
 * Supplies the design-time pieces for the display-time component. Factory methods hand out a new
 * component, checker, compiler and uncompiler, and a toolbox bitmap read from the assembly's
 * embedded resources. InitialComponent picks static-text colors that contrast with the screen
 * being designed.
 */
#region Using directives

using System.Resources;
using System.IO;
using System.Reflection;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using  Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using System.Drawing;

#endregion
namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// SF_DisplayTime 组件构造器。
    /// </summary>
    public class SF_DisplayTimeBuilder : ComponentBuilder
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public SF_DisplayTimeBuilder()
        {
            
        }
        /// <summary>
        /// The classID argument is ignored here and in the other factory methods, and each call
        /// returns a fresh instance.
        /// </summary>
        public override BaseComponent CreateComponent(string classID)
        {
            return new SF_DisplayTime();
        }

        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_DisplayTimeChecked();
        }

        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_DisplayTimeCompiler();
        }

        /// <summary>
        /// The resource name must match the embedded bitmap's manifest name exactly, including its
        /// namespace prefix.
        /// </summary>
        public override Image CreateImage(string classID)
        {
            Stream stream = GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DisplayTime.time.bmp");
            return Image.FromStream(stream);
        }

        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_DisplayTimeUncompiler();
        }

        /// <summary>
        /// Runs the base initialization first. Colors are adjusted only when a workbench service
        /// exists and its active document is a design window; otherwise the method returns with the
        /// base defaults.
        /// </summary>
        public override void InitialComponent(BaseComponent component, DalmeRio.Project.IProject project)
        {


            base.InitialComponent(component, project);

            SF_DisplayTime Component = component as SF_DisplayTime;

            WorkbenchService workbench = ServiceManager.GetService("WorkbenchService") as WorkbenchService;

            if (workbench == null)
            {
                return;
            }

            IDesignWindow DocWindow = workbench.ActiveDocument as IDesignWindow;

            if (DocWindow == null)
            {
                return;
            }

            BaseScreen Screen = DocWindow.DesignSurface.Frame;
            Color PropStringBackColor = Color.White;
            Color PropStringForeColor = Color.Black;

            // GetBrightness is HSL lightness from 0 to 1, so a white screen (1.0) takes this
            // branch and a black one (0.0) does not.
            if (Screen.BackColor.GetBrightness()>0.5f )
            {
                PropStringBackColor = Color.Black;
                PropStringForeColor = Color.White;
            }
            // The two locals are applied crosswise. A bright screen ends with a White background
            // and Black text, and a dark screen ends with a Black background and White text.
            Component.PropStaticText.BackColor = PropStringForeColor;
            Component.PropStaticText.ForeColor = PropStringBackColor;
        }
    }
}
