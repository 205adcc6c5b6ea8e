using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Supplies the factory, checker, compiler, uncompiler and toolbox image for line elements.
	/// </summary>
	public class SF_LineBuilder : ComponentBuilder
	{
		public SF_LineBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Line();
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_LineChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_LineCompiler();
		}

		/// <summary>The toolbox shows lines with the polygon's bitmap.</summary>
		public override System.Drawing.Image CreateImage(string classID)
		{
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Polygon.MultiLine.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_LineUncompiler();
		}

		/// <summary>Like polygons, a new line takes a pen that contrasts with the active design screen.</summary>
		public override void InitialComponent(BaseComponent component, Project.IProject project)
		{
			base.InitialComponent(component, project);
			Service.WorkbenchService ws = Service.ServiceManager.GetService("WorkbenchService") as Service.WorkbenchService;
			if (ws == null) { return; }
			Design.IDesignWindow dw = ws.ActiveDocument as Design.IDesignWindow;
			if (dw == null) { return; }
			((SF_Line)component).PropPen.ForeColor = dw.DesignSurface.Frame.BackColor.GetBrightness() > 0.5f ? System.Drawing.Color.Black : System.Drawing.Color.White;
		}
	}
}
