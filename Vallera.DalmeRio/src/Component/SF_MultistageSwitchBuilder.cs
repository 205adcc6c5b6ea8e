/*
 * Builds multistage switch components and hands out their checker, compiler, uncompiler and
 * toolbox image, whatever classID is passed. CreateComponent, while a project is open, copies each
 * language item's font into the new switch's font table, keyed by the item's ID.
 */
using System.Drawing;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Supplies the factory, checker, compiler, uncompiler and toolbox image for multistage switches.
	/// </summary>
	public class SF_MultistageSwitchBuilder : ComponentBuilder
	{
		public SF_MultistageSwitchBuilder()
		{
		}

		/// <summary>Like the bit switch, a new one takes the fonts of the project's languages.</summary>
		public override BaseComponent CreateComponent(string classID)
		{
			SF_MultistageSwitch comp = new SF_MultistageSwitch();
			if(ProjectService.Projects.CurrentProject!=null)
			{
				LanguageManager languageManager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");
				// Items with LngID 0 are skipped. With no current project, the switch keeps its
				// default fonts.
				foreach(LngItem li in languageManager.GetAllLngItem())
				{
					if(li.LngID!=0)
						comp.PropFonts.Fonts[li.ID] = li.LngFont;
				}
			}
			return comp;
		}

		public override BaseComponentChecked CreateCheck(string classID)
		{
			return new SF_MultistageSwitchChecked();
		}

		public override BaseComponentCompiler CreateCompiler(string classID)
		{
			return new SF_MultistageSwitchCompiler();
		}

		public override Image CreateImage(string classID)
		{
			// The picture comes from the bit switch's embedded bitmap resource, so both switch
			// types show the same toolbox image.
			return Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_BitSwitch.BitSwitch.bmp"));
		}

		public override BaseComponentUncompiler CreateUncompiler(string classID)
		{
			return new SF_MultistageSwitchUncompiler();
		}
	}
}
