/*
 * Registers the recipe table view component type with the designer. It creates new instances,
 * supplies the toolbox image, and returns the matching compiler, uncompiler and checker. None of
 * these factory methods use the classID argument.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
    public class SF_RecipeTableViewBuilder : ComponentBuilder
    {
        public SF_RecipeTableViewBuilder()
        {
        }
        public override BaseComponent CreateComponent(string classID)
        {
            SF_RecipeTableView recipeTable = new SF_RecipeTableView();

            // With no open project, the component keeps its default fonts.
            if (ProjectService.Projects.CurrentProject != null)
            {
                LanguageManager lmanager = (LanguageManager)ProjectService.Projects.CurrentProject.GetManager("LanguageManager");

                foreach(LngItem item in lmanager.GetAllLngItem())
                {
                    // Each language item whose LngID is not 0 copies its font into the component's
                    // font slot at the item's ID. Items with LngID 0 keep the component's own
                    // default font.
                    if (item.LngID != 0)
                    {
                        recipeTable.Fonts.Fonts[item.ID] = item.LngFont;
                    }
                }
            }
            return recipeTable;
        }
        public override Image CreateImage(string classID)
        {
            // The toolbox image is read from a bitmap embedded in this assembly.
            Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_RecipeView.RecipeView.bmp");            

            return Image.FromStream(stream);
        }
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_RecipeTableViewCompiler();
        }
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_RecipeTableViewUncompiler();
        }
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_RecipeTableViewChecked();
        }
    }
}
