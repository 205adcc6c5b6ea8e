/*
 * Keeps a checkable grid toggle in step with the active design window and a shared property store.
 * The constructor subscribes to document-change and property-change events, Run writes the
 * inverted checked state under the key "DesignSurface_DisplayGrid", and the property handler
 * copies any value stored under that key back into Checked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;


namespace Vallera.DalmeRio.Command
{
	public class ActDisplayGrid : AbstractAction
	{
		public ActDisplayGrid(string actionID) : base(actionID)
		{	
			PropertyService ss = (PropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.ActiveDocumentChanged += ws_ActiveWindowChanged;
			ss.PropertyChanged += ps_PropertyChanged;
		}

		public override void Run(object param)
		{
			PropertyService ss = (PropertyService)ServiceManager.GetService("PropertyService");
			// The negated bool becomes 1 to show the grid and 0 to hide it.
			ss.SetProperty("DesignSurface_DisplayGrid" , Convert.ToInt32(!this.Checked));
		}

		void ws_ActiveWindowChanged(object sender, EventArgs e)
		{
			WorkbenchService ws = (WorkbenchService)sender;
			// Any document that is not a design window leaves the toggle unchecked and disabled.
			if (!(ws.ActiveDocument is IDesignWindow)) {
				this.Checked = false;
				this.Enabled = false;
				return;
			}
			// The surface's own grid flag sets the toggle, so each newly activated window shows
			// its current state.
			this.Checked = ((IDesignWindow)ws.ActiveDocument).DesignSurface.DisplyGrid;
			this.Enabled = true;
		}

		void ps_PropertyChanged(object sender, string key, object value)
		{
			if (key == "DesignSurface_DisplayGrid") {
				this.Checked = Convert.ToBoolean(value);
			}
		}
	}
}
