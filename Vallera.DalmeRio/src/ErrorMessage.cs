/*
 * Error-level messages built on BaseMessage, plus a variant whose Run opens the design surface for
 * a stored project, screen and component and then shows the property pad.
 */
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio
{
	public class ErrorMessage : BaseMessage
	{
		/// <summary>
		/// 建立「運行時期錯誤訊息處理」物件
		/// </summary>
		/// <param name="text">要傳出的訊息</param>
		public ErrorMessage(string text) : base( text , MessageType.Error )
		{}

		/// <summary>
		/// 建立「運行時期錯誤訊息處理」物件
		/// </summary>
		/// <param name="text">要傳出的訊息</param>
		/// <param name="command">訊息的處理命令</param>
		/// <param name="param">命令所需的參數</param>
		public ErrorMessage(string text , ICommand command , object param) : base( text , MessageType.Error , command , param )
		{}
	}

	internal class EmptyCheckedErrorMessage : ErrorMessage
	{
		private IProject _project;
		private BaseComponent _component;
		private BaseScreen _screen;

		/// <summary>
		/// Uses the text-only base constructor, so no command or parameter is attached, and Run
		/// performs the action instead.
		/// </summary>
		public EmptyCheckedErrorMessage( string text , IProject project , BaseScreen screen , BaseComponent component ) : base( text )
		{
			_project = project;
			_screen = screen;
			_component = component;
		}

		public override void Run()
		{
			ActionService action = (ActionService)Vallera.DalmeRio.Service.ServiceManager.GetService("ActionService");
			// The design surface is shown first, and then the property pad is brought up through
			// the workbench's pad view manager.
			action["ActShowDesignSurface"].Run( new ShowDesignSurfaceArgs( this._project , this._screen  , this._component ) );

			WorkbenchService ws = (WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			ws.PadViewManager.ShowPadView("PropertyPad");
		}
	}
}
