/*
 * Acts as the factory for the recipe numeric component, creating the component, its toolbox image,
 * and its checker, compiler and uncompiler. When a new component is set up, it also picks text
 * colours that contrast with the background of the screen being designed.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_RecipeNumericBuilder 的摘要描述。
	/// </summary>
	public class SF_RecipeNumericBuilder : ComponentBuilder
	{					
		public SF_RecipeNumericBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			return new SF_RecipeNumeric();
		}	

		public override System.Drawing.Image CreateImage(string classID)
		{
			// The stream stays open, because Image.FromStream needs it for as long as the image
			// exists.
			System.IO.Stream stream=this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_PassWordView.Password.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new Compiler.SF_RecipeNumericChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Compiler.SF_RecipeNumericCompiler();
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new Compiler.SF_RecipeNumericUncompiler();
		}

		public override void InitialComponent(BaseComponent component,Vallera.DalmeRio.Project.IProject project)
		{
			base.InitialComponent(component, project);
			// The colour code below expects an SF_RecipeNumeric here; the as cast gives null for
			// any other type.
			SF_RecipeNumeric mycomponent = component as SF_RecipeNumeric;
			WorkbenchService ws=ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			// With no workbench service, or no active design window, the method returns early and
			// the colours keep the values the base setup left.
			if(ws==null)return;
			IDesignWindow dw=ws.ActiveDocument as IDesignWindow;
			if(dw==null)return;
			BaseScreen frame = dw.DesignSurface.Frame;
			Color tc=Color.White;
			Color bc=Color.Black;
			// GetBrightness returns HSL lightness from 0 to 1. A white frame (1.0) gets black text
			// on white, and a black frame (0.0) keeps white text on black. A lightness of exactly
			// 0.5 also keeps white on black, because the test is strictly greater than.
			if(frame.BackColor.GetBrightness()>0.5)
			{
				tc=Color.Black;
				bc=Color.White;
			}
			mycomponent.PropTextColor.BackColor=bc;
			mycomponent.PropTextColor.ForeColor=tc;
		}
	}
}
