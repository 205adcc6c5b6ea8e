/*
 * Factory for rectangle components that supplies the component, its checker, compiler, uncompiler
 * and toolbox bitmap, whatever the class ID. InitialComponent gives a new rectangle pen and fill
 * colors that contrast with the background of the active design screen.
 */
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Component
{	
	public class SF_RectangleBuilder:ComponentBuilder
	{
		public SF_RectangleBuilder()
		{}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Rectangle();
		}

		public override BaseComponentChecked   CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_RectangleChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_RectangleCompiler();
		}

        public override Image CreateImage(string classID)
        {
            // The resource name must match the embedded bitmap exactly. If it is missing, the
            // stream is null and Image.FromStream throws.
            System.IO.Stream bitstream = this.GetType().Assembly.GetManifestResourceStream( "Vallera.DalmeRio.Component.SF_Rectangle.rectangle.bmp" );
            return System.Drawing.Image.FromStream( bitstream );
            
        }

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_RectangleUncompiler();
		}

		public override void InitialComponent(BaseComponent component,IProject project)
		{
			base.InitialComponent(component,project);

			SF_Rectangle rectangle=component as SF_Rectangle;

			WorkbenchService wks=ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			// With no workbench service or no active design window, the colors set by the base
			// initialisation stay in place.
			if(wks==null)
				return;
			IDesignWindow win=wks.ActiveDocument as IDesignWindow;

			if(win==null)
				return ;
			BaseScreen screen=win.DesignSurface.Frame;
			Color penColor=Color.White;
			Color fillColor=Color.Black;
			// A white background (brightness 1.0) gives a black pen and a white fill. A black
			// background (0.0) keeps a white pen and a black fill. A brightness of exactly 0.5
			// counts as dark.
			if(screen.BackColor.GetBrightness()>0.5f)
			{
				penColor=Color.Black;
				fillColor=Color.White;
			}

			rectangle.PropPen.ForeColor=penColor;
			rectangle.PropBrush.BackColor=fillColor;
			rectangle.PropBrush.ForeColor=fillColor;
		}
	}
}
