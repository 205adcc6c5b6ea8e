/*
 * Supplies the function button's design-time pieces: the component, its checker, compiler,
 * uncompiler and toolbox image. CreateComponent gives a new button per-language fonts taken from
 * the current project's language items. The other factory methods return a new instance or image
 * on every call and ignore classID.
 */
namespace Vallera.DalmeRio.Component
{
	using System.Drawing;
	using System.IO;
	using Vallera.DalmeRio;
	using Vallera.DalmeRio.Compiler;
    using Vallera.DalmeRio.Service;
    using Vallera.DalmeRio.Project.F7000;

	public class SF_FunctionButtonBuilder : ComponentBuilder
	{

		public SF_FunctionButtonBuilder()
		{
		}

		public override BaseComponent CreateComponent(string classID)
		{
            SF_FunctionButton component = new SF_FunctionButton();
            // Without an open project the button keeps its default fonts.
            if (ProjectService.Projects.CurrentProject != null)
            {
                LanguageManager lngManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
                foreach (LngItem item in lngManager.GetAllLngItem())
                {
                    // Items with LngID 0 are skipped; the others set the font at index item.ID,
                    // not at LngID.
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
			return new SF_FunctionButtonChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_FunctionButtonCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The bitmap is read from a resource embedded in this assembly.
			Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_FunctionButton.FunctionButton.bmp");
			return Image.FromStream(stream);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_FunctionButtonUncompiler();
		}
	}
}
