/*
 * Factory for the single numeric component. It creates the component, its checker, compiler and
 * uncompiler, and loads the toolbox bitmap from an embedded resource. It also gives new instances
 * text colors that contrast with the screen they are placed on. No method consults classID.
 */
using System.IO;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_NumericBuilder 的摘要说明。
	/// </summary>
	public class SF_NumericBuilder : ComponentBuilder
	{
		public SF_NumericBuilder()
		{
		}
		#region ComponentBuilder Methods
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Numeric();
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_NumericChecked();
		}
		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_NumericCompiler();
		}
		public override Image CreateImage(string classID)
		{
			Stream s = GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Numeric.Numeric.bmp");
			return Image.FromStream(s);
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_NumericUncompiler();
		}

		public override void InitialComponent(BaseComponent component, Vallera.DalmeRio.Project.IProject project)
		{
			base.InitialComponent (component, project);
			SF_Numeric numeric = component as SF_Numeric;

            // Without a workbench service or an active design window, the text colors stay as
            // base.InitialComponent left them.
            Vallera.DalmeRio.Service.WorkbenchService workService = Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService")
                as Vallera.DalmeRio.Service.WorkbenchService;
            if (workService == null)
                return;

            Design.IDesignWindow designWindow = workService.ActiveDocument as Vallera.DalmeRio.Design.IDesignWindow;
            if (designWindow == null)
                return;

            BaseScreen frame = designWindow.DesignSurface.Frame;

            Color textColor = Color.White;
            Color backColor = Color.Black;
            // A light screen background (brightness above 0.5) gets black text on white, and a
            // dark one gets white text on black. Only the two text colors change here, not a
            // border or line color.
            if (frame.BackColor.GetBrightness() > 0.5f)
            {
                textColor = Color.Black;
                backColor = Color.White;
            }

            numeric.PropText.BackColor = backColor;
            numeric.PropText.ForeColor = textColor;
		}
		#endregion
	}
}
