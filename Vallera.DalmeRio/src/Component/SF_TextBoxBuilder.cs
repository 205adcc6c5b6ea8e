/*
 * Factory for the text box component that creates the component itself, its checker, compiler,
 * uncompiler and toolbox image, and sets the first colours of a new instance. Every Create method
 * ignores classID. InitialComponent picks a text colour pair that contrasts with the active design
 * frame's background.
 */
using System.Drawing;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using System.Resources;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_TextBoxBuilder 的摘要描述。
	/// </summary>
	public class SF_TextBoxBuilder : ComponentBuilder
	{
		public SF_TextBoxBuilder()
		{
		}

		#region Overried Builder Member
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_TextBox();
		}

        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_TextBoxChecked();
        }

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_TextBoxCompiler();
		}

		/// <summary>
		/// The stream stays open because Image.FromStream needs it for the lifetime of the image.
		/// </summary>
		public override System.Drawing.Image CreateImage(string classID)
		{
			System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_TextBox.TextBox.bmp");
			return System.Drawing.Image.FromStream(s);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_TextBoxUncompiler();
		}
        /// <summary>
        /// Without a workbench service or an active design window, the colours stay as the base
        /// left them. Brightness runs from 0 to 1: a frame at 0.8 gets black text on white, and one
        /// at 0.5 or below gets white on black.
        /// </summary>
        public override void InitialComponent(BaseComponent component, IProject project)
        {
            base.InitialComponent(component, project);
            SF_TextBox tb = component as SF_TextBox;

            WorkbenchService WkService = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            if (WkService == null)
            {
                return;
            }
            IDesignWindow idw = WkService.ActiveDocument as IDesignWindow;
            if (idw == null)
            {
                return;
            }
            BaseScreen bs = idw.DesignSurface.Frame;
            System.Drawing.Color fore = System.Drawing.Color.White;
            System.Drawing.Color back = System.Drawing.Color.Black;
            if (bs.BackColor.GetBrightness() > 0.5)
            {
                fore = System.Drawing.Color.Black;
                back = System.Drawing.Color.White;
            }
            tb.PropTextBox.ObjectColor.ForeColor = fore;
            tb.PropTextBox.ObjectColor.BackColor = back;
        }

		#endregion
	}
}
