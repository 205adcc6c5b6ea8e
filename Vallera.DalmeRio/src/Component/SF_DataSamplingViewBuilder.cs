/*
 * Creates data sampling view components for the designer, along with their checker, compiler,
 * uncompiler and toolbox image. None of the factory methods shown uses classID. A new component
 * copies the font of each non-default language in the current project. Without an open project,
 * the component keeps its own initial fonts.
 */
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// Builder of the data sampling view component.
	/// </summary>
	public class SF_DataSamplingViewBuilder : ComponentBuilder
	{
	    #region 建構子
		public SF_DataSamplingViewBuilder() 
		{
		}
		#endregion
        public override BaseComponent CreateComponent(string classID)
        {
            SF_DataSamplingView component = new SF_DataSamplingView();
            //set the font of every non-default project language
            if (ProjectService.Projects.CurrentProject != null)
            {
                LanguageManager lngMager = (LanguageManager)(ProjectService.Projects.CurrentProject.GetManager("LanguageManager"));
                // Fonts are keyed by the item's ID, while the default language is recognized by an
                // LngID of 0. A project with two extra languages therefore fills two entries.
                foreach (LngItem item in lngMager.GetAllLngItem())
                {
                    //does not include the default item
                    if (item.LngID != 0)
                    {
                        component.PropFonts.Fonts[item.ID] =  item.LngFont;
                    }
                }
            }
            return component;
        }

        #region Checked
        public override BaseComponentChecked CreateCheck(string classID)
        {
            return new SF_DataSamplingViewChecked();
        }
        #endregion

        #region Compiler
        public override BaseComponentCompiler CreateCompiler(string classID)
        {
            return new SF_DataSamplingViewCompiler();
        }
        #endregion

		public override System.Drawing.Image CreateImage(string classID)
		{
			// The bitmap is read from a manifest resource whose name must exactly match the
			// embedded file, including namespace and extension.
			System.IO.Stream stream = this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DataSamplingView.Sampling.bmp");
			return System.Drawing.Image.FromStream(stream);
		}

        #region Uncompiler
        public override BaseComponentUncompiler CreateUncompiler(string classID)
        {
            return new SF_DataSamplingViewUncompiler();
        }
        #endregion
	}
}
