/*
 * Factory for the recipe view component. It creates the component and its checker, compiler and
 * uncompiler, and loads its toolbox bitmap from an embedded resource.
 */
using System.Drawing;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	public class SF_RecipeViewBuilder : ComponentBuilder
	{
		public SF_RecipeViewBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			SF_RecipeView com = new SF_RecipeView();
			if (ProjectService.Projects.CurrentProject != null)
			{
				LanguageManager lngManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				// Seeds the new component's fonts from the current project's language items,
				// skipping items whose LngID is 0. With no open project, the component keeps its
				// default fonts.
				foreach (LngItem item in lngManager.GetAllLngItem())
				{
					if (item.LngID != 0)
					{
						com.PropFonts.Fonts[item.ID] = item.LngFont;
					}
				}
			}
			return com;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_RecipeViewChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_RecipeViewCompiler();
		}

		public override Image CreateImage(string classID)
		{
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeView.RecipeView.bmp");
			return Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_RecipeViewUncompiler();
		}

	}
}
