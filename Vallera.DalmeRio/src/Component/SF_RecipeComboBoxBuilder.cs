/*
 * Supplies the recipe combo box component, its checker, compiler, toolbox image and uncompiler.
 * When a project is open, a new component takes the font of each language item whose LngID is not
 * 0, placed in the font slot numbered by that item's ID. Without an open project it keeps its
 * default fonts.
 */
using System.Drawing;
using System.Windows.Forms;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using System.Resources;
using System.IO;

namespace Vallera.DalmeRio.Component
{
	public class SF_RecipeComboBoxBuilder : ComponentBuilder
	{
		public SF_RecipeComboBoxBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
			SF_RecipeComboBox component = new SF_RecipeComboBox();

			if (ProjectService.Projects.CurrentProject != null)
			{
				// Font
				LanguageManager lm = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				foreach (LngItem item in lm.GetAllLngItem())
				{
					if (item.LngID != 0)
					{
						component.PropFonts.Fonts[item.ID] = item.LngFont;
					}
				}
			}

			return component;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_RecipeComboBoxChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_RecipeComboBoxCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The toolbox bitmap is loaded from a resource embedded in this assembly.
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeComboBox.ComboBox.bmp");
			return Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_RecipeComboBoxUncompiler();
		}
	}
}
