using System.Collections;
using System.Resources;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Uploads a recipe record from the controller; it names the table and record the same way
	/// RecipeDownloadFunction does and is saved, checked and compiled in the same layout.
	/// </summary>
	public class RecipeUploadFunction : RecipeDownloadFunction
	{
		public RecipeUploadFunction()
		{
		}

		public override int ID { get { return 15; }}

		public override FunctionBase Clone()
		{
			RecipeUploadFunction func = new RecipeUploadFunction();
			this.AssignTo(func);
			return func;
		}

		public override System.Windows.Forms.Control GetPropertyPanel(IProject project)
		{
			RecipeUploadPanel ctrl = new RecipeUploadPanel();
			ctrl.Project = project;
			ctrl.PropFunction = this;
			ctrl.RedrawAllContent();
			ctrl.UpdateData();
			return ctrl;
		}
	}
}
