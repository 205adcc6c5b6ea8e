/*
 * Validates a full circle dial component. Checked stores the project, component, resource manager,
 * output pad and variable manager in fields so the helper methods can report errors without
 * passing them along, so the helpers only work during a Checked call. It checks the pointer
 * variable and, when the scale's max or min comes from a variable, that variable too. It then
 * checks the area end values for order and against the scale's constant range. Every failure posts
 * a ComponentErrorMessage to the output pad, and only a wrong component type stops Checked early,
 * so one run can report several problems.
 */
using System;
using System.Resources;
using System.ComponentModel;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler {
	/// <summary>
	/// 全圆表检查类
	/// </summary>
	public class SF_FullCircleDialChecked : SF_ComponentChecked {
		#region 宣告

		/// <summary>
		/// 此部件的资源档空间
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_FullCircleDial.Resource.Check";

		/// <summary>
		/// Output Pad
		/// </summary>
		private IOutputPad _outputPad;

		/// <summary>
		/// 全圆表组件
		/// </summary>
		private SF_FullCircleDial _component;

		/// <summary>
		/// 资源档管理器
		/// </summary>
		private ResourceManager _RM;

		/// <summary>
		/// 变数管理器
		/// </summary>
		private VariableManager _vm;

		/// <summary>
		/// 工程档
		/// </summary>
		private IProject _project = null;

		/// <summary>
		/// 是不是来自荧幕中的部件
		/// </summary>
		private BaseComponent _source = null;
		#endregion

		/// <summary>
		/// 构造函式
		/// </summary>
		public SF_FullCircleDialChecked() {
		}

		/// <summary>
		/// 开始检查指定的部件所属的 Source 档正确性
		/// </summary>
		/// <param name="project">要检查的目标工程档</param>
		/// <param name="source">要检查的部件</param>
		/// <returns>开始检查指定的部件所属的 Source 档正确性</returns>
		public override bool Checked(IProject project, BaseComponent source) {
			// These fields are overwritten on every call, so one instance must not check two
			// components at the same time.
			this._project = project;
			this._source = source;
			bool IsChecked = true;
			string Message = null;

			//取得属性服务
			IPropertyService PropService = ServiceManager.GetService("PropertyService") as IPropertyService;
            //获取当前语言环境
            string ResourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			// One resource set per UI language, built from the fixed namespace plus the language
			// suffix.
			_RM = new ResourceManager(ResourceName, this.GetType().Assembly);
			WorkbenchService workbenchService = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			//取得Output Pad
			_outputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
			//组件转型
			_component = source as SF_FullCircleDial;
			//取得目前部件的工程档内的变数管理器
			_vm = project.GetManager("VariableManager") as VariableManager;
			// The type check comes before base.Checked, so a component of another type gets only
			// this message.
			if(_component == null) {
				Message = _RM.GetString("CheckName0");
				_outputPad.Message(new ComponentErrorMessage(Message, project, source.GetScreen(), source));
				return false;
			}
			// A base failure only clears the result; the dial-specific checks still run.
			if(!base.Checked(project, source)) IsChecked = false;

			// The &= operator always runs the variable checks and keeps any earlier false.
			IsChecked &= CheckVarivale();
			
			//判断分割区
			for(int i = 0; i < _component.PropArea.AreaCount; i ++) {
				// Each end value is compared with itself and every later one. The inner loop stops
				// at the first later value smaller than EndValue[i], so each area gives at most
				// one message, carrying index i. For end values 10, 30, 20, only i = 1 is
				// reported.
				for(int j = i; j < _component.PropArea.AreaCount; j ++) {
					if(_component.PropArea.EndValue[i] > _component.PropArea.EndValue[j]) {
						Message = string.Format(_RM.GetString("CheckName9"), _component.Name, i);
						_outputPad.Message(new ComponentErrorMessage(Message, project, source.GetScreen(), source));
                        IsChecked = false;
						break;
					}
				}
			}

            // Each end value must also lie within the scale's constant Min..Max range. For
            // example, with a range of 0 to 100, an end value of 120 at i = 2 reports area 3 with
            // CheckName9.
            for (int i = 0; i < _component.PropArea.AreaCount; i++)
            {
                if (_component.PropArea.EndValue[i] > _component.PropScale.Max_Constant)
                {
                    Message = string.Format(_RM.GetString("CheckName9"), _component.Name, i + 1);
                    _outputPad.Message(new ComponentErrorMessage(Message, project, source.GetScreen(), source));
                    IsChecked = false;
                }
                else if (_component.PropArea.EndValue[i] < _component.PropScale.Min_Constant)
                {
                    Message = string.Format(_RM.GetString("CheckName10"), _component.Name, i + 1);
                    _outputPad.Message(new ComponentErrorMessage(Message, project, source.GetScreen(), source));
                    IsChecked = false;
                }
            }

            return IsChecked;
		}

		/// <summary>
		/// 检查全圆表中的变数
		/// </summary>
		private bool CheckVarivale() {
			// Both start as true, so a scale bound set as a constant rather than a variable counts
			// as passing.
			bool MaxIdChecked = true;
			bool MinIdChecked = true;

			//指标变数绑定代码
			string EmptyText = _RM.GetString("CheckName1");
			string TypeText = _RM.GetString("CheckName4");
			// The pointer variable is checked whatever the scale settings are.
			bool CircleChecked = CheckBaseVariable(_component.PropCircleDial.Read.ID, EmptyText, TypeText);

			//最大值变数绑定代码
			if(_component.PropScale.MaxType == (int)DataSourceType.Variable) {
				EmptyText = _RM.GetString("CheckName2");
				TypeText = _RM.GetString("CheckName5");
				// Type agreement with the pointer is tested only once the bound variable exists
				// and is not bit or string; otherwise the bound fails without a second message.
				if(CheckBaseVariable(_component.PropScale.MaxVarID.ID, EmptyText, TypeText)) {
					string SetText = _RM.GetString("CheckName7");
					MaxIdChecked = CheckType(_component.PropScale.MaxVarID.ID, SetText);
				} else MaxIdChecked = false;
			}

			//最小值变数绑定代码
			if(_component.PropScale.MinType == (int)DataSourceType.Variable) {
				EmptyText = _RM.GetString("CheckName3");
				TypeText = _RM.GetString("CheckName6");
				if(CheckBaseVariable(_component.PropScale.MinVarID.ID, EmptyText, TypeText)) {
					string SetText = _RM.GetString("CheckName8");
					MinIdChecked = CheckType(_component.PropScale.MinVarID.ID, SetText);
				} else MinIdChecked = false;
			}
			// The non-short-circuit & combines three results that were all computed above.
			return MaxIdChecked & MinIdChecked & CircleChecked;
		}

		#region 检查变数代码

		/// <summary>
		/// 检查单一变数
		/// </summary>
		/// <param name="ID">变数识别码</param>
		/// <param name="EmptyText">为空时错误讯息</param>
		/// <param name="TypeText">类型错误时错误讯息</param>
		private bool CheckBaseVariable(Guid ID, string EmptyText, string TypeText) {
			// EmptyText and TypeText are format strings filled with the component name before they
			// are posted.
			bool IsChecked = true;

			//检查属性栏中绑定的变数是否为空
			if(ID == Guid.Empty) {
				EmptyText = string.Format(EmptyText, _component.Name);
				_outputPad.Message(new ComponentErrorMessage(EmptyText, _project, _source.GetScreen(), _source));
				return false;
			}

			//取得目前工程档中属性栏绑定变数的资料
			Variable var = _vm.GetVariable(ID);
			// An ID that resolves to no variable fails with no output pad message.
			if(var == null) {
				return false;
			}

			//检查属性栏中绑定的变数类型
			//bool 和 string 类型不能使用
			if(var.Type == (int)DataTypes.Bit || var.Type == (int)DataTypes.String) {
				// A bit or string variable gets a message and a false result, but the method still
				// reaches its final return.
				TypeText = string.Format(TypeText, _component.Name);
				_outputPad.Message(new ComponentErrorMessage(TypeText, _project, _source.GetScreen(), _source));
				IsChecked = false;
			}
			return IsChecked;
		}

		/// <summary>
		/// 检查属性栏绑定的变数是否和指针绑定的变数类型一致
		/// </summary>
		private bool CheckType(Guid ID, string SetText) {
			bool IsChecked = true;
			// The pointer variable is looked up again; if it does not resolve, no type comparison
			// is made and the bound passes.
			Variable CircleVar = _vm.GetVariable(_component.PropCircleDial.Read.ID);					// 指针变数
			Variable SetVar = _vm.GetVariable(ID);													// 设定范围变数
			// SetVar is non-null here because CheckType is only called after CheckBaseVariable has
			// found the same ID.
			if(CircleVar != null && CircleVar.Type != SetVar.Type) {
				SetText = string.Format(SetText, _component.Name);
				_outputPad.Message(new ComponentErrorMessage(SetText, _project, _source.GetScreen(), _source));
				IsChecked = false;
			}
			return IsChecked;
		}
		#endregion
	}
}
