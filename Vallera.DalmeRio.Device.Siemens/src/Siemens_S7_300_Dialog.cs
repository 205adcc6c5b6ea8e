/*
 * Reloads the dialog's title, labels and button tooltips from resources chosen by the workbench UI
 * language.
 */
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Device.Siemens
{
	public partial class Siemens_S7_300_Dialog 
	{
		public void RedrawAllContent()
		{
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			// Without the property service the captions keep their designer text and RM is not
			// assigned.
			if(propertyService == null) return;

			string resPath = ResNameSpace + ServiceManager.WorkbenchService.UiLanguage ;

			// The manifest resource name is the prefix plus the language string, looked up in this
			// form's assembly.
			RM = new ResourceManager(resPath, this.GetType().Assembly);

			this.Text = RM.GetString("TitleName");
			reglabel.Text = RM.GetString("RegName");
			addrlabel.Text = RM.GetString("AddrName");
			toolTip1.SetToolTip(yesbtn, RM.GetString("OKName"));
			toolTip1.SetToolTip(nobtn, RM.GetString("NOName"));
		}
	}
}
