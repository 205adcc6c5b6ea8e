using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio;

namespace Vallera.DalmeRio.Command
{
	/// <summary>
	/// Opens a screen in a design window (param is a ShowDesignSurfaceArgs); a screen that is
	/// already open is brought to the front. The args' ActiveComponent, when set, is selected.
	/// </summary>
	public class ActShowDesignSurface : AbstractAction
	{
		public ActShowDesignSurface(string actionID):base(actionID)
		{
		}

		public override void Run(object param)
		{
			ShowDesignSurfaceArgs args = param as ShowDesignSurfaceArgs;
			if (args == null || args.Project == null || args.Screen == null)
				return;

			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");

			// One design window per screen: an open window of the same screen is reused.
			DesignSurfaceForm form = null;
			foreach (Form f in ws.Forms)
			{
				DesignSurfaceForm df = f as DesignSurfaceForm;
				if (df != null && df.Project == args.Project && df.DesignSurface.Frame == args.Screen)
				{
					form = df;
					break;
				}
			}

			if (form == null)
			{
				form = new DesignSurfaceForm(args.Project);
				form.SetFrame(args.Screen);
			}
			ws.ShowDocument(form);

			if (args.ActiveComponent != null)
				form.SetActiveComponent(args.ActiveComponent);
		}
	}
}
