/*
 * Builds alarm view components along with their checker, compiler, uncompiler and toolbox bitmap.
 * When a project is open, each non-zero language's font is copied into both the title text fonts
 * and the view content fonts, keyed by the language entry's ID.
 */
using System.Drawing;
using System.Resources;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class SF_AlarmViewBuilder : ComponentBuilder
	{
		public SF_AlarmViewBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			SF_AlarmView comp = new SF_AlarmView();

			// Get Project Font of all LangItem(primary key's vlaue is larger than 0)
			// and add to the component Font collection
			if(ProjectService.Projects.CurrentProject!=null)
			{
				LanguageManager languageManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				foreach(LngItem li in languageManager.GetAllLngItem())
				{
					if(li.LngID!=0)
					{
						// Both font collections receive the same font, so title and content start
						// out alike for every language.
						comp.PropTitleText._propFonts.Fonts[li.ID] = li.LngFont;
						comp.PropViewContent.Fonts.Fonts[li.ID] = li.LngFont;
					}
				}

			}
			return comp;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_AlarmViewChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_AlarmViewCompiler();
		}

		public override Image CreateImage(string classID)
		{
			System.IO.Stream stream;
			// The name must match the embedded bitmap exactly, and the stream stays open for the
			// image's lifetime.
			stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.AlarmView.bmp");
			return Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_AlarmViewUncompiler();
		}

	}
}
