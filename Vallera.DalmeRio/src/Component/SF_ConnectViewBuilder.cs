/*
 * Component builder for SF_ConnectView that creates the component, its checker, compiler and
 * uncompiler, and a toolbox image read from an embedded bitmap resource.
 */
using System.Drawing;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	public class SF_ConnectViewBuilder : ComponentBuilder
	{
		public SF_ConnectViewBuilder()
		{}

		public override BaseComponent CreateComponent(string classID)
		{
			SF_ConnectView sf_obj = new SF_ConnectView();

			// Without an open project, the component keeps its default fonts.
			if(ProjectService.Projects.CurrentProject != null)
			{
				LanguageManager langManger = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");

				foreach(LngItem lngItem in langManger.GetAllLngItem())
				{
					// Copies each language's font into the component's font table, keyed by the
					// item's ID; the item with LngID 0 is skipped and keeps the component's
					// default font.
					if(lngItem.LngID != 0)
						sf_obj.PropFonts.Fonts[lngItem.ID] = lngItem.LngFont;
				}
			}

			return sf_obj;
		}

		public override Compiler.BaseComponentChecked CreateCheck (string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_ConnectViewChecked();
		}

		public override Compiler.BaseComponentCompiler CreateCompiler (string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_ConnectViewCompiler();
		}

		public override Image CreateImage(string classID)
		{
			System.IO.Stream mystream;
			mystream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DataSamplingView.Sampling.bmp");
			return Image.FromStream(mystream);
		}

		public override Compiler.BaseComponentUncompiler CreateUncompiler (string classID)
		{
			return new Vallera.DalmeRio.Compiler.SF_ConnectViewUncompiler();
		}
	}	
}
