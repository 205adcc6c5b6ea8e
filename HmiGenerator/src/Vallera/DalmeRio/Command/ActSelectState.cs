/*
 * Keeps a state selector in step with the active design window. A selected value is written to the
 * window's design surface StateIndex, and when the active document changes the value is read back
 * from that surface. Run, OnEditValueChanged and the document-change handler all stop when the
 * active document is not an IDesignWindow.
 */
using System;
using System.Windows.Forms;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;

using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// Selects the state shown on the active design surface.
	/// </summary>
	public class ActSelectState : AbstractAction {

		#region Constructor
		public ActSelectState(string actionID) : base(actionID) {
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			// This subscription reloads the selector whenever the user switches documents, so the
			// shown state matches the new surface.
			ws.ActiveDocumentChanged += new EventHandler(ws_ActiveDocumentChanged);
		}
		#endregion

		public override void Run(object param) {
			//select event
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			IDesignWindow view = ws.ActiveDocument as IDesignWindow;
			if(view == null) {
				return;
			}
			// The value is stored only while a design window is active, so there is always a
			// surface for it to go to.
			this.EditValue = param;
		}
		public override void UpdateState() {
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			// The action is enabled only while the active document is a design window.
			this.Enabled = (ws.ActiveDocument is IDesignWindow);
		}
		protected override void OnEditValueChanged() {
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			IDesignWindow view = ws.ActiveDocument as IDesignWindow;
			if(view == null) {
				return;
			}
			// EditValue must hold a boxed int here, or the unboxing cast throws
			// InvalidCastException.
			view.DesignSurface.StateIndex = (int)this.EditValue;
			base.OnEditValueChanged();
		}
		
		private void ws_ActiveDocumentChanged(object sender, EventArgs e) {
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService("WorkbenchService");
			IDesignWindow designWindow = ws.ActiveDocument as IDesignWindow;
			if(designWindow == null) {
				return;
			}
			// The surface's current StateIndex becomes the selector's value, so each window keeps
			// its own state.
			this.EditValue = designWindow.DesignSurface.StateIndex;
		}
	}
}
