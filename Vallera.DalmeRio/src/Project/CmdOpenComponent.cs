using System;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Project
{
	/// <summary>
	/// Opens the screen of a component in the design surface with the component selected, and
	/// shows the property pad.
	/// </summary>
	public class CmdOpenComponent : ICommand
	{
		private IProject _project;
		private BaseComponent _component;

		public CmdOpenComponent(IProject project, BaseComponent component)
		{
			_project = project;
			_component = component;
		}

		public void Run(object param)
		{
			ActionService action = (ActionService)ServiceManager.GetService("ActionService");
			BaseScreen screen = _component as BaseScreen;
			if (screen == null) screen = _component.GetScreen();
			action["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(_project, screen, _component == screen ? null : _component));
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.PadViewManager.ShowPadView("PropertyPad");
		}
	}
}
