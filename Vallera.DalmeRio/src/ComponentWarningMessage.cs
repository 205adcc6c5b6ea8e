/*
 * Warning message tied to a project, screen and component. When it is run, it opens the design
 * surface on that component and then shows the property pad.
 */
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio 
{
	///<summary>
	/// 一般的警告物件
	/// </summary>
	public class ComponentWarningMessage : WarningMessage
	{
		private IProject _project;
		private BaseComponent _component;
		private BaseScreen _screen;

		public IProject Project
		{
			get{return _project;}
		}

		public BaseComponent Component
		{
			get{return _component;}
			set{_component = value;}
		}
		
		public BaseScreen Screen
		{
			get{return _screen;}
			set{_screen = value;}
		}
		
		/// <summary>
		/// Screen and component can be replaced later through their setters, but the project is
		/// fixed at construction.
		/// </summary>
		public ComponentWarningMessage(string text,IProject project,BaseScreen screen,BaseComponent component) : base(text)
		{
			this._project = project;
			this._screen = screen;
			this._component = component;
		}

		/// <summary>
		/// 執行動作
		/// </summary>
		public override void Run()
		{
			//切換至設計面
			ActionService action = (ActionService)ServiceManager.GetService("ActionService");
			// The design surface is shown before the property pad so the pad reflects the selected
			// component.
			action["ActShowDesignSurface"].Run(new ShowDesignSurfaceArgs(this._project,this._screen,this._component));

			//顯示出屬性視窗
			WorkbenchService wb = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			wb.PadViewManager.ShowPadView("PropertyPad");
		}
	}
}
