/*
 * Factory that supplies the password view component together with its checker, compiler,
 * uncompiler and toolbox image.
 */
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// ComponentBuilder 類別的摘要描述。
	/// </summary>
	public class SF_PassWordViewBuilder : ComponentBuilder
	{
		public SF_PassWordViewBuilder()
		{
		}

		#region Override
		public override BaseComponent CreateComponent(string classID)
		{
			SF_PassWordView panel = new SF_PassWordView();

            // With a project open, each language whose LngID is not 0 puts its font in the
            // component's font slot at that language's ID; without a project the component keeps
            // its default fonts.
            if (ProjectService.Projects.CurrentProject != null)
            {
                // 套用語系
                LanguageManager mgr = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
                foreach (LngItem lng in mgr.GetAllLngItem())
                {
                    if (lng.LngID != 0)
                    {
                        panel.PropFonts.Fonts[lng.ID] = lng.LngFont;
                    }
                }
            }
            return panel;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_PassWordViewChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
 			return new SF_PassWordViewCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The image is read from a bitmap embedded in this assembly.
			Stream s = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_PassWordView.Password.bmp");
			return Image.FromStream(s);
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_PassWordViewUncompiler();
		}
		#endregion
	}
}
