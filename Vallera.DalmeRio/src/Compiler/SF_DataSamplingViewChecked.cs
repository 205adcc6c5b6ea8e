/*
 * Validates a data sampling view component before it is compiled. It gets the localized resource
 * manager, the output pad, and the project's data sampling and variable managers, then runs a
 * chain of checks. Each failed check posts a ComponentErrorMessage tied to the component's screen
 * to the output pad. A wrong component type, an empty sampling binding, an unknown sampling or an
 * unknown read variable ends the check at once with false. A bit or string read variable only
 * marks the result false. The base class check runs after the type check, and its failure is
 * carried into the final result without stopping the chain.
 */
using System;
using System.Data;
using System.Resources;
using System.ComponentModel;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler {
	/// <summary>
	/// SF_DataSamplingViewChecked 的摘要描述。
	/// </summary>
	public class SF_DataSamplingViewChecked : SF_ComponentChecked {
		/// <summary>
		/// 此部件的资源档空间
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_DataSamplingView.Resource.Check";

        
		/// <summary>
		/// 构造函式
		/// </summary>
		public SF_DataSamplingViewChecked() {
		}

		/// <summary>
		/// 开始检查指定的部件所属的 Source 档正确性
		/// </summary>
		/// <param name="project">要检查的目标工程档</param>
		/// <param name="source">要检查的部件</param>
		/// <returns>开始检查指定的部件所属的 Source 档正确性</returns>
		public override bool Checked(IProject project, BaseComponent source)
        {
            bool IsChecked = true;

			//取得属性服务
			IPropertyService PropService = ServiceManager.GetService("PropertyService") as IPropertyService;
            //获取当前语言环境
			string ResourceName = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;
			// The resource base name is the fixed namespace with the current UI language appended,
			// so each language has its own resource set in this assembly, looked up by keys such
			// as ErrorMessage0.
			ResourceManager RM = new ResourceManager(ResourceName, this.GetType().Assembly);
			WorkbenchService workbenchService = ServiceManager.GetService("WorkbenchService") as WorkbenchService;
			//取得Output Pad
			IOutputPad outputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
			//取得目前部件的工程档内的变数管理器
			DataSamplingManager DSManager = (DataSamplingManager)project.GetManager("DataSamplingManager");
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");
			//组件转型
			SF_DataSamplingView aDataSamplingView = source as SF_DataSamplingView;

			//组件转型失败
			if(aDataSamplingView == null) {
				// The message is built from source rather than from the cast result, because the
				// cast result is null here.
				outputPad.Message(new ComponentErrorMessage(RM.GetString("ErrorMessage0"), project, source.GetScreen(), source));
				return false;
			}

            // A base failure is remembered but does not stop the data sampling checks, so their
            // specific messages can still be reported.
            if (!base.Checked(project, source))
                IsChecked = false;

			//检查SamplingID属性绑定id
			if(aDataSamplingView.PropDataSampling.SamplingTag == Guid.Empty) {
				// An empty Guid means no sampling is bound, so nothing can be looked up and
				// checking ends here.
				string text = string.Format(RM.GetString("ErrorMessage1"), aDataSamplingView.Name);
				outputPad.Message(new ComponentErrorMessage(text, project, source.GetScreen(), source));
				return false;
			}

			//组件检查时使用的工程档的数据取样列表，是F7000 Lib提供工程档中验证数据取样ID的维护工具。
			SamplingStructure aSampling = DSManager.GetSampling(aDataSamplingView.PropDataSampling.SamplingTag);
			// The bound Guid must also exist in the project's data sampling list; a Guid the
			// manager does not know gives null here.
			if(aSampling == null) {
				string text = string.Format(RM.GetString("ErrorMessage2"), aDataSamplingView.Name);
				outputPad.Message(new ComponentErrorMessage(text, project, source.GetScreen(), source));
				return false;
			}
			//检查load指向的变量ID是否正确
			Variable aVar = vm.GetVariable(aSampling.ReadTag);
			// The sampling's ReadTag names the variable it reads, and it must resolve in the
			// project's variable manager.
			if(aVar == null) {
				string text = string.Format(RM.GetString("ErrorMessage3"), aDataSamplingView.Name);
				outputPad.Message(new ComponentErrorMessage(text, project, source.GetScreen(), source));
				return false;
			}
			//检查load指向的变量类型，bool 和 string 类型不能使用
			if(aVar.Type == (int)DataTypes.Bit || aVar.Type == (int)DataTypes.String) {
				string text = string.Format(RM.GetString("ErrorMessage4"), aDataSamplingView.Name, ((DataTypes)DataTypes.Bit).ToString());
				outputPad.Message(new ComponentErrorMessage(text, project, source.GetScreen(), source));
				// Only this type error falls through to the final return instead of returning
				// early.
				IsChecked = false;
			}
			// True only when the base check passed and none of the checks above failed.
			return IsChecked;
		}
	}
}
