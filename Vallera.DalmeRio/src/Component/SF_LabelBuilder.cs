/*
 * Factory for the label component. It supplies a new SF_Label, its checker, compiler, uncompiler
 * and toolbox image. CreateComponent gives the new label one font entry per configured language,
 * and InitialComponent sets its text colors to contrast with the background of the active design
 * screen.
 */
using System.Drawing;
using System.IO;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// SF_LabelBuilder 的摘要描述。
	/// </summary>
	public class SF_LabelBuilder : ComponentBuilder
	{
		public SF_LabelBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			SF_Label component = new SF_Label();
											
			//* 新建時自動加入所有語系字型庫
			if(ProjectService.Projects.CurrentProject != null)
			{
				LanguageManager lngMgr = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				// Fonts are keyed by each item's ID, and items whose LngID is 0 are skipped.
				foreach(LngItem item in lngMgr.GetAllLngItem())
				{
					if(item.LngID != 0)
						component.PropFonts.Fonts[item.ID] = item.LngFont;
				}
			}
		
			return component;
		}

		public override Vallera.DalmeRio.Compiler.BaseComponentChecked CreateCheck(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_LabelChecked();	//回傳格式檢查物件
		}	
		public override Vallera.DalmeRio.Compiler.BaseComponentCompiler CreateCompiler(string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_LabelCompiler();	//回傳元件Compile物件
		}

		public override Image CreateImage( string classID )
		{
			Stream myStream;
			myStream = this.GetType().Assembly.GetManifestResourceStream( "Vallera.DalmeRio.Component.SF_Label.Label.bmp" );
			return Image.FromStream( myStream );
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_LabelUncompiler();
		}

		public override void InitialComponent(BaseComponent component, IProject project)
		{
			base.InitialComponent(component, project);
			SF_Label c = component as SF_Label;

			// When there is no workbench service, or the active document is not a design window,
			// only the base initialization is applied and the colors keep their defaults.
			WorkbenchService ws= ServiceManager.GetService("WorkbenchService") as WorkbenchService; 
			if (ws == null)
				return ;	

			IDesignWindow win = ws.ActiveDocument as IDesignWindow;
			if (win == null)
				return ;	

			BaseScreen scr = win.DesignSurface.Frame ;

			//記錄底色
			Color BackColor = Color.White;
			Color ForColor = Color.Black;
			// A brightness above 0.5 counts as a light screen.
			if(scr.BackColor.GetBrightness() > 0.5f)
			{
				BackColor = Color.Black;
				ForColor = Color.White;
			}
			// The local names are crossed when assigned. A light screen, such as brightness 0.8,
			// gives PropText.BackColor White and ForeColor Black: black text on white. A dark
			// screen gives white text on black.
			c.PropText.BackColor = ForColor;
			c.PropText.ForeColor = BackColor;

		}
	}
}
