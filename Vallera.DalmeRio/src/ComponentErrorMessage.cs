/*
 * An error message that remembers the project, screen and component it refers to. Run jumps to
 * that spot: it invokes the ActShowDesignSurface action with all three and then shows the property
 * pad. The project can only be set through the constructor, while the screen and component can be
 * reassigned before Run.
 */
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	/// <summary>
	/// ComponentErrorMessage 的摘要說明。
	/// </summary>
	public class ComponentErrorMessage : ErrorMessage
	{
		private IProject _project;
		public IProject Project
		{
			get
			{
				return _project;
			}
		}
		private BaseComponent _component;
		public BaseComponent Component
		{
			get
			{
				return _component;
			}
			set
			{
				_component = value;
			}
		}

		private BaseScreen _screen;
		public BaseScreen Screen
		{
			get
			{
				return _screen;
			}
			set
			{
				_screen = value;
			}
		}
		public ComponentErrorMessage(string text, IProject project, BaseScreen screen, BaseComponent component) : base(text)
		{
			_project = project;
			_screen = screen;
			_component = component;
		}
		public override void Run()
		{
			ActionService actionService = (ActionService)ServiceManager.GetService("ActionService");
			// The design surface is opened first, and the property pad is shown afterwards.
			actionService["ActShowDesignSurface"].Run(new Command.ShowDesignSurfaceArgs (_project, _screen, _component));
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			ws.PadViewManager.ShowPadView("PropertyPad");
		}
	}
}
