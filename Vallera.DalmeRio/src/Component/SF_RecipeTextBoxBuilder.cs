/*
 * Builds recipe text box components for the designer and supplies the matching checker, compiler,
 * uncompiler and toolbox image for them. CreateComponent seeds a new box's per-language fonts from
 * the open project. InitialComponent then picks the box's colors to contrast with the active
 * design screen's background.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Design;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Summary description for SF_RecipeTextBoxBuilder.
	/// </summary>
	public class SF_RecipeTextBoxBuilder : ComponentBuilder
	{
		public SF_RecipeTextBoxBuilder()
		{
		}

		/// <summary>
		/// Fonts come from the current project's LanguageManager; with no project open, the
		/// component is returned without any font copied into it.
		/// </summary>
		public override BaseComponent CreateComponent(System.String classID)
		{
			SF_RecipeTextBox component = new SF_RecipeTextBox();
			ProjectService projs = ProjectService.Projects;
			if (projs.CurrentProject != null)
			{
                LanguageManager langMgr = (LanguageManager)projs.CurrentProject.GetManager("LanguageManager");
                ICollection items = langMgr.GetAllLngItem();
                foreach (LngItem item in items)
                {                    
                    // Items whose LngID is 0 are skipped, so their slot in Fonts stays as the
                    // component created it; every other item writes its font at the index given by
                    // its ID.
                    if (item.LngID != 0)
                    {
                        component.PropFonts.Fonts[item.ID] = item.LngFont;
                    }
                }
			}
			return component;
		}

        public override Image CreateImage(string classID)
        {
            // Reuses the text box bitmap embedded in this assembly's manifest resources;
            // Image.FromStream reads the image from this stream.
            Stream smr = GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_TextBox.TextBox.bmp");
            return Image.FromStream(smr);
        }

		public override BaseComponentChecked CreateCheck(System.String classID)
		{
			return new SF_RecipeTextBoxChecked();
		}

		public override BaseComponentCompiler CreateCompiler(System.String classID)
		{
			return new SF_RecipeTextBoxCompiler();
		}

		public override BaseComponentUncompiler CreateUncompiler(System.String classID)
		{
			return new SF_RecipeTextBoxUncompiler();
		}

        public override void InitialComponent(BaseComponent component, IProject project)
        {
            base.InitialComponent (component, project);
            SF_RecipeTextBox textbox = component as SF_RecipeTextBox;

            // Color setup needs an open design window; without the workbench service, or when the
            // active document is not a design window, the box keeps whatever base.InitialComponent
            // set.
            WorkbenchService wbService = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
            if (wbService == null)
                return;
            
            IDesignWindow designWindow = wbService.ActiveDocument as IDesignWindow;

            if (designWindow == null)
                return;

            BaseScreen baseScreen = designWindow.DesignSurface.Frame;
            
            Color brushBkColor = Color.White;
            Color brushTextColor = Color.Black;
            // GetBrightness is the HSL lightness, from 0 to 1. Traced through the assignments
            // below, a white screen (1.0) gives the box a white background and black text, and a
            // black screen (0.0) gives it a black background and white text.
            if (baseScreen.BackColor.GetBrightness() > .5)
            {
                brushBkColor = Color.Black;
                brushTextColor = Color.White;
            }

            textbox.PropTextColor.BackColor = brushTextColor;
            textbox.PropTextColor.ForeColor = brushBkColor;
        }
	}
}
