/*
 * Checks a circle-dial component before compilation and writes every problem it finds to the
 * workbench output pad as a component error message. Checked first loads the localized message
 * resources and the output pad, project variable manager and component into fields. It then runs
 * the shared base checks, the variable checks and the area-segment checks, and combines every
 * result into one flag. The private helpers read those fields, so they only work after Checked has
 * filled them. Checks keep running after a failure, so all problems are reported in one pass.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// 验证运行环境是否完备
	/// </summary>
	public class SF_CircleDialChecked : SF_ComponentChecked
	{
		/// <summary>
		/// Base name of the localized message resources; Checked appends the workbench UI language
		/// to it to pick the resource set.
		/// </summary>
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_CircleDial.Resource.Check";

		//输出面板，负责系统消息的输出，可通过 _outputPad.Message 输出
		private IOutputPad _outputPad;
		/// <summary>
		/// These four fields are reassigned at the start of every Checked call and then read by
		/// CheckVarivale, CheckBaseVariable and CheckType.
		/// </summary>
		private SF_CircleDial _component;
		private ResourceManager _RM;
		private VariableManager _vm;

		public SF_CircleDialChecked()
		{
		}

		/// <summary>
		/// 验检运行环境，如验证变量环境，控件的属性设置是否合法等。
		/// </summary>
		public override bool Checked(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{			            
            bool ret = true;
            string OutName = null;

			IPropertyService PS = (IPropertyService)ServiceManager.GetService("PropertyService");
			string resource = ResourceSpace + ServiceManager.WorkbenchService.UiLanguage;

			// The resource manager is rebuilt on each call, so a change of UI language takes
			// effect at the next check.
			_RM = new ResourceManager(resource, this.GetType().Assembly);
			WorkbenchService WS = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)WS.PadViewManager.FindViewByID("OutputPad");
			_component = source as SF_CircleDial;
			_vm = (VariableManager)project.GetManager("VariableManager");

			// A source that is not a SF_CircleDial is reported and rejected before the shared base
			// checks run.
			if( _component == null )	
			{
				OutName = _RM.GetString("CheckName0");
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(OutName, project, source.GetScreen() ,source ));
				return false;
			}

            //进行基本的共有检查
            if (!base.Checked(project, source))
            {
                ret = false;
            }

			// The non-short-circuit & still runs CheckVarivale, and ret stays false once any
			// earlier check has failed.
			ret = CheckVarivale(project,source) & ret;

			//检验设置的所有值是否分段正确，符合从小到大的顺序
			for(int count =0;count < _component.PropArea.AreaCount;count ++)
			{
				// Each segment's end value is compared with every later one, and a segment gets at
				// most one message. Example: end values {10, 30, 20} report only segment 2,
				// because 30 > 20.
				for(int i =count;i < _component.PropArea.AreaCount;i ++)
				{
					if(_component.PropArea.EndValue[count] > _component.PropArea.EndValue[i])
					{
						OutName = string.Format(_RM.GetString("CheckName9"),_component.Name,count+1);
						_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(OutName, project, source.GetScreen() ,source ));
						ret = false;
						break;
					}
				}
			}

			//检验设置的所有值是否在标定设置范围之中
			for(int count =0;count < _component.PropArea.AreaCount;count ++)
			{
				// Each end value must lie between Min_Constant and Max_Constant. The too-high case
				// reuses message key CheckName9 from the ordering check, and the too-low case uses
				// CheckName10.
				if(_component.PropArea.EndValue[count] > _component.PropScale.Max_Constant)
				{
					OutName = string.Format(_RM.GetString("CheckName9"),_component.Name,count+1);
					_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(OutName, project, source.GetScreen() ,source ));
					ret = false;
				}
				else if(_component.PropArea.EndValue[count] < _component.PropScale.Min_Constant)
				{
					OutName = string.Format(_RM.GetString("CheckName10"),_component.Name,count+1);
					_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(OutName, project, source.GetScreen() ,source ));
					ret = false;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// 验证变量设置部分
		/// </summary>
		/// <param name="project">当前项目</param>
		/// <param name="source">受检验的组件对象</param>
		/// <returns>有否正确</returns>
		private bool CheckVarivale(Vallera.DalmeRio.Project.IProject project, Vallera.DalmeRio.Component.BaseComponent source)
		{
			bool maxValid = true;
			bool minValid = true;
			// These texts go to CheckBaseVariable as EmptyText, NotExistText and TypeText:
			// CheckName1 for an unset ID, CheckName11 for a missing variable, CheckName4 for a
			// wrong type.
			string Text = _RM.GetString("CheckName1");
			string SetText = _RM.GetString("CheckName4");
			string Empty = _RM.GetString("CheckName11");

			bool readValid =  CheckBaseVariable(project,source,_component.PropCircleDial.Read.ID,Text,Empty,SetText);
			// When MaxType is 1, the variable named by MaxVarID must exist and match the read
			// variable's type. If the read variable already failed, the maximum fails silently,
			// because CheckType compares against it.
			if(_component.PropScale.MaxType == 1)
			{
				Text = _RM.GetString("CheckName2");
				SetText = _RM.GetString("CheckName5");
				if(readValid)
				{
					maxValid = CheckType(project,source,_component.PropScale.MaxVarID.ID,_RM.GetString("CheckName7"),_RM.GetString("CheckName12"));
				}
				else
				{
					maxValid = false;
				}
			}
			// Same rule for the minimum, through MinVarID and message keys CheckName8 and
			// CheckName13.
			if(_component.PropScale.MinType == 1)
			{
				Text = _RM.GetString("CheckName3");
				SetText = _RM.GetString("CheckName6");
				if(readValid)
				{
					minValid =  CheckType(project,source,_component.PropScale.MinVarID.ID,_RM.GetString("CheckName8"),_RM.GetString("CheckName13"));
				}
				else
				{
					minValid = false;
				}
			}
			// A max or min check that did not run stays true and does not affect the result.
			return maxValid & minValid & readValid;
		}

		/// <summary>
		/// 验证共有变量属性
		/// </summary>
		/// <param name="project">生成脚本的当前项目</param>
		/// <param name="source">生成脚本的组件对象</param>
		/// <param name="ID">受检验的GUIE</param>
		/// <param name="EmptyText">变量没有设置的帮助信息</param>
		/// <param name="NotExistText">变量不存在的帮助信息</param>
		/// <param name="TypeText">变量类型不符合的帮助信息</param>
		/// <returns>是否设置正确</returns>
		private bool CheckBaseVariable(  Vallera.DalmeRio.Project.IProject project,Vallera.DalmeRio.Component.BaseComponent source,Guid ID, string EmptyText,string NotExistText, string TypeText)
		{
			bool ret = true;

			// Guid.Empty means no variable is chosen. That message is formatted with the component
			// name.
			if (ID  == Guid.Empty )	
			{
				EmptyText = string.Format(EmptyText,_component.Name);
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(EmptyText, project, source.GetScreen() ,source ));
				return false;
			}

			Variable IsReadVarConst = _vm.GetVariable( ID );
			// The not-found text is used without the component name.
			if(IsReadVarConst == null)
			{
				string Name = string.Format(NotExistText);
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(Name, project, source.GetScreen() ,source ));
				return false;
			}

			// Variables of type Float or Bit are refused for the dial and reported with the
			// component name.
			if( (IsReadVarConst.Type == (int)DataTypes.Float) || (IsReadVarConst.Type == (int)DataTypes.Bit) )	
			{
				TypeText = string.Format(TypeText,_component.Name);
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(TypeText, project, source.GetScreen() ,source ));			
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// 验证与读取变量的类型是否一样
		/// </summary>
		/// <param name="project">生成脚本的当前项目</param>
		/// <param name="source">生成脚本的组件对象</param>
		/// <param name="ID">受检验的GUIE</param>
		/// <param name="SetText">变量类型不相符合时的帮助信息</param>
		/// <param name="SetVarText">不存在是的帮助信息</param>
		/// <returns>是否设置正确</returns>
		private bool CheckType(Vallera.DalmeRio.Project.IProject project ,Vallera.DalmeRio.Component.BaseComponent source  , Guid ID, string SetText, string SetVarText)
		{
			// readVar is the read variable; it is only reached after CheckBaseVariable found it, so
			// it is not null here.
			Variable readVar = _vm.GetVariable(_component.PropCircleDial.Read.ID);
			Variable limitVar = _vm.GetVariable(ID);

			// A limit variable missing from the variable manager is reported with SetVarText, and
			// its type is not compared.
			if (limitVar  == null )	
			{
				string OutName = string.Format(SetVarText);
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(OutName, project, source.GetScreen() ,source ));
				return  false;
			}

			// The limit variable's type must equal the read variable's type exactly. Otherwise
			// SetText is reported with the component name.
			if( (readVar.Type != limitVar.Type) )	
			{
				SetText = string.Format(SetText,_component.Name);
				_outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(SetText, project, source.GetScreen() ,source ));
				return  false;
			}
			return true;
		}
	}
}
