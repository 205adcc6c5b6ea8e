/*
 * Defines the factory that makes jog buttons along with the checker, compiler, uncompiler and
 * toolbox image for the type. A new button gets a font for each language of the current project
 * when a project is open.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Compiler;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
	public class SF_JogButtonBuilder : ComponentBuilder
	{

		public SF_JogButtonBuilder()
		{
		}
		
		public override BaseComponent CreateComponent(string classID) 
		{
			SF_JogButton Button = new SF_JogButton();

			if(ProjectService.Projects.CurrentProject != null)
			{
				LanguageManager lm = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				foreach(LngItem lng in lm.GetAllLngItem())
				{
					// Entries with LngID 0 are skipped, and fonts are stored under each entry's
					// ID, not its LngID.
					if(lng.LngID == 0)	//Default Font
						continue;
					Button.PropFonts.Fonts[lng.ID] = lng.LngFont;
				}
			}

			return Button;
		}
		
		public override BaseComponentChecked CreateCheck(string classID) 
		{
			return new SF_JogButtonChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID) 
		{
			return new SF_JogButtonCompiler();
		}
		
		public override System.Drawing.Image CreateImage(string classID) 
		{
            // The image uses the same embedded bitmap resource name that the function button uses.
            System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_FunctionButton.FunctionButton.bmp");
            return Image.FromStream(stream);
		}	

		public override BaseComponentUncompiler CreateUncompiler(string classID) 
		{
			return new SF_JogButtonUncompiler();
		}
	}
}
