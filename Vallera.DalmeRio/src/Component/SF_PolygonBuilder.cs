/*
 * Factory for the polygon component that supplies the component, checker, compiler, uncompiler and
 * toolbox bitmap, ignoring classID in each case. InitialComponent also gives a newly placed
 * polygon a pen colour that contrasts with the background of the screen being designed. It finds
 * that screen through the workbench service's active document, and leaves the pen as the base
 * initialisation set it when there is no service or no design window.
 */
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	public class SF_PolygonBuilder : ComponentBuilder
	{
        public SF_PolygonBuilder()
        {
		}
		
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Polygon();
		}

        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_PolygonChecked();
        }

        public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_PolygonCompiler();
		}

		public override System.Drawing.Image CreateImage(string classID)
		{
            // The embedded bitmap is looked up by its exact manifest name.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Polygon.MultiLine.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_PolygonUncompiler();
		}

        public override void InitialComponent(BaseComponent component, Project.IProject project)
        {
            // Base initialisation runs first, so the pen colour set below overrides whatever it
            // assigned.
            base.InitialComponent(component, project);

            SF_Polygon polygon = component as SF_Polygon;

            Service.WorkbenchService WS = Service.ServiceManager.GetService("WorkbenchService") as Service.WorkbenchService;
            // With no workbench service, or an active document that is not a design window, the
            // method returns and the pen colour is left unchanged.
            if (WS == null) { return; }

            Design.IDesignWindow DW = WS.ActiveDocument as Design.IDesignWindow;
            if (DW == null) { return; }

            BaseScreen Screen = DW.DesignSurface.Frame;

            var pen_color = System.Drawing.Color.White;
            // GetBrightness gives HSL lightness from 0 to 1: a white background (1.0) gets a black
            // pen, and a background at exactly 0.5 or darker keeps the white pen.
            if (Screen.BackColor.GetBrightness() > 0.5f)
                pen_color = System.Drawing.Color.Black;

            polygon.PropPen.ForeColor = pen_color;
        }
    }
}
