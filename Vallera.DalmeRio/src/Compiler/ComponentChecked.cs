using System;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// 元件錯誤檢查類別
	/// </summary>
	public class ComponentChecked
	{
		/// <summary>
		/// WorkbenchService
		/// </summary>
		private WorkbenchService _ws;
		/// <summary>
		/// IOutputPad
		/// </summary>
		private IOutputPad _outputPad;
		/// <summary>
		/// 建構函式
		/// </summary>
		public ComponentChecked()
		{
		}
		/// <summary>
		/// 進行元件檢查
		/// </summary>
		/// <param name="project">專案</param>
		/// <returns></returns>
		public bool Checked(Project.IProject project)
		{
            // Every screen is checked even after an error, so all faults are reported in one pass.
            bool passed = true;
			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			Project.ScreenCollection sc = project.Screens;
			foreach(Component.BaseComponent bc in sc)
			{
				_outputPad.Message("       Checking...'" + bc.Name +"'");
				if(!CheckChildComponent(project,bc))
				{
					passed = false;
				}
			}
			return passed;
		}
		/// <summary>
		/// 檢查元件內是否有子元件
		/// </summary>
		/// <param name="project">專案</param>
		/// <param name="c">元件</param>
		/// <returns>true為無誤，false為有誤</returns>
		private bool CheckChildComponent(Project.IProject project,Component.BaseComponent c)
		{
			bool passed = true;
			// Group containers have no checker of their own; only their children are checked.
			if(c.GetType() != typeof(Vallera.DalmeRio.GroupContainer))
			{
				BaseComponentChecked checkC = GetCheckClass(c);
				// A component class without a registered checker cannot be compiled and stops its
				// subtree.
				if(checkC == null)
				{
					string msg = string.Format("無法編譯 {0} 物件!",c.Name);
					_outputPad.Message(new ErrorMessage(msg));
					return false;
				}
				else
				{
					if(!checkC.Checked(project,c))
					{
						// When a component fails its own check, its children are not visited.
						return false;
					}
				}
			}
			// A null child list counts as no children and passes.
			if(c.Components == null)
				return true;
			foreach(Component.BaseComponent sub in c.Components)
			{
				// Children are all visited; one failure does not stop the siblings.
				if(!CheckChildComponent(project,sub))
				{
					passed = false;
				}
			}
			return passed;
		}
		/// <summary>
		/// 取得元件的檢查類別
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private BaseComponentChecked GetCheckClass(Component.BaseComponent c)
		{
			ComponentService s = (ComponentService)ServiceManager.GetService("ComponentService");
			string clsID = c.ClassID;
			// The checker is made from the class ID; a result of another type becomes null and is
			// reported as not compilable.
			return s.CreateCheck(clsID) as BaseComponentChecked;
		}
		/// <summary>
		/// 元件錯誤訊息
		/// </summary>
		public class ComponentErrorMessage : IOutputMessage
		{
			/// <summary>
			/// 訊息字串
			/// </summary>
			private string _text;
			/// <summary>
			/// 訊息時間
			/// </summary>
			private DateTime _datetime;
			/// <summary>
			/// 專案
			/// </summary>
			private Project.IProject _project;
			/// <summary>
			/// 元件
			/// </summary>
			private Component.BaseComponent _component;
			/// <summary>
			/// 螢幕
			/// </summary>
			private Component.BaseScreen _screen;
			/// <summary>
			/// 訊息時間
			/// </summary>
			public DateTime DateTime
			{
				get{return _datetime;}
			}
			/// <summary>
			/// 初始化 ComponentErrorMessage 類別的新執行個體。 
			/// </summary>
			/// <param name="text"></param>
			/// <param name="project"></param>
			/// <param name="screen"></param>
			/// <param name="component"></param>
			public ComponentErrorMessage(string text,Project.IProject project,Component.BaseScreen screen,Component.BaseComponent component)
			{
				// Time is taken when the message is created, not when it is shown.
				_datetime = DateTime.Now;
				_text = text;
				_project = project;
				_screen = screen;
				_component = component;
			}
			/// <summary>
			/// 顯示元件的物件
			/// </summary>
			public void Run()
			{
				ActionService actService = (ActionService)ServiceManager.GetService("ActionService");
				// Opens the design surface at the screen and component the message names.
				actService["ActShowDesignSurface"].Run(new Command.ShowDesignSurfaceArgs(_project,_screen,_component));
			}
			/// <summary>
			/// 顯示訊息
			/// </summary>
			public string Text
			{
				get{return _text;}
			}
			/// <summary>
			/// 訊息類型
			/// </summary>
			public MessageType MessageType
			{
				get{return MessageType.Error;}
			}
		}
	}
}
