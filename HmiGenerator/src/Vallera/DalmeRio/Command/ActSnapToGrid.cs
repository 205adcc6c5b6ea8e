/*
 * Menu action that toggles snap-to-grid through the shared property "DesignSurface_SnapToGrid"
 * rather than touching the surface directly. Checked follows that property through the
 * PropertyChanged handler. The action is enabled only while the active document is a design
 * window.
 */
using System;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
    public class ActSnapToGrid : AbstractAction
    {
        public ActSnapToGrid(string actionID)
            : base(actionID)
        {
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.ActiveDocumentChanged  += new EventHandler(ws_ActiveWindowChanged);

            PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");
            ps.PropertyChanged += new PropertyChangingEventHandler(ps_PropertyChanged);
        }

        public override void Run(object param)
        {
            PropertyService ps = (PropertyService)ServiceManager.GetService("PropertyService");

            // Writes the inverse of Checked as 0 or 1, e.g. Checked true stores 0; Checked itself
            // changes when the property event comes back.
            ps.SetProperty("DesignSurface_SnapToGrid", Convert.ToInt32(!Checked));
        }

        private void ws_ActiveWindowChanged(object sender, EventArgs e)
        {
			WorkbenchService ws = (WorkbenchService)sender;

            // Non-design documents leave the action unchecked and disabled.
            if (!(ws.ActiveDocument is Vallera.DalmeRio.Design.IDesignWindow))
            {
                Checked = false;
                Enabled = false;

                return;
            }

            Checked = ((Vallera.DalmeRio.Design.IDesignWindow)ws.ActiveDocument).DesignSurface.SnapToGrid;
            Enabled = true;
        }

        private void ps_PropertyChanged(object sender, string key, object value)
        {
            if (key == "DesignSurface_SnapToGrid")
            {
                // A stored 0 gives false and any nonzero value gives true.
                Checked = Convert.ToBoolean(value);
            }
        }

    }
}
