/*
 * Supplies the editor with the parts of a circle component: the component, its checker, compiler
 * and uncompiler, and its toolbox bitmap. Each factory method returns a new object and ignores
 * classID. InitialComponent then chooses black-on-white or white-on-black colors so the new circle
 * contrasts with the background of the active design screen.
 */
using System.Drawing;
using System.Data.OleDb;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using System.IO;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class SF_CircleBuilder : ComponentBuilder
	{
		public SF_CircleBuilder()
		{
		}


		#region ComponentBuilder 成员
		/// <summary>
		/// 建立控件
		/// </summary>
		/// <param name="classID"></param>
		/// <returns></returns>
		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_Circle();
		}

		//验证
		public override Vallera.DalmeRio.Compiler.BaseComponentChecked	CreateCheck(string classID)
		{
			return new SF_CircleChecked();
		}
		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler	CreateCompiler(string classID)
		{
			return new SF_CircleCompiler();
		}
		public override System.Drawing.Image CreateImage(string classID)
		{
			// The bitmap is an embedded resource found by its full manifest name, so the name must
			// match the embedded file exactly.
			System.IO.Stream s=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Circle.circle.bmp");
			return Image.FromStream(s);
		}
		public override Vallera.DalmeRio.Compiler.BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_CircleUncompiler();
		}
		#endregion
		public override void InitialComponent(BaseComponent component,Vallera.DalmeRio.Project.IProject project)
		{
			base.InitialComponent(component, project);
			SF_Circle circle = component as SF_Circle;

			// With no workbench service or no active design window there is no screen to compare
			// against, so the circle keeps the colors it already has.
			WorkbenchService ws = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			if (ws == null)
			{
				return;
			}
			IDesignWindow dw = ws.ActiveDocument as IDesignWindow;
			if (dw == null)
			{
				return;
			}
			BaseScreen screen = dw.DesignSurface.Frame;

			Color ForeColor = Color.White;
			Color BackColor = Color.Black;
			// GetBrightness runs from 0 to 1. A white background (1.0) gets a black pen and a
			// white brush, while black (0.0), or exactly 0.5, keeps a white pen and a black brush.
			if (screen.BackColor.GetBrightness() > 0.5f)
			{
				ForeColor = Color.Black;
				BackColor = Color.White;
			}

			circle.PropPen.ForeColor = ForeColor;
			circle.PropBrush.BackColor = BackColor;
			// The brush's fore and back colors are both set to the chosen background color, so the
			// fill shows as one solid color.
			circle.PropBrush.ForeColor = BackColor;
		}
	}
}
