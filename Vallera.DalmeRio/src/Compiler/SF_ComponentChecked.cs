/*
 * Validates an SF_Component before compilation. Checked fills the instance fields with the output
 * pad, the component and the project's variable manager. It then runs four property checks. Each
 * check posts a localized ComponentErrorMessage to the output pad for every problem it finds and
 * returns false if any were found. No check is skipped when an earlier one fails, so one pass
 * reports every error. The private checks read the fields that Checked sets, so they only work
 * after Checked has assigned them. CheckMacro and CheckVariable are helpers that subclasses use
 * for their own checks.
 */
using System;
using System.IO;
using System.Collections;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_ComponentChecked : BaseComponentChecked
	{
		//Property Service
		private WorkbenchService _ws = null;
		/// <summary>
		/// Set again on every Checked call, so they always refer to the component currently being
		/// checked.
		/// </summary>
		private IOutputPad _outputPad = null;
		/// <summary>
		/// The source cast to SF_Component; every private check reads the component's properties
		/// through this field.
		/// </summary>
		private SF_Component _component = null;
		private VariableManager _vm = null;
		//多國語系
		private System.Resources.ResourceManager _RM = null;


		public SF_ComponentChecked()
		{
		}

		/// <summary>
		/// Looks up the event by ID in the component's event table and translates its macro code
		/// into a memory stream. The translated bytes are thrown away and only the success flag is
		/// returned. The stream is closed on both the failure path and the success path.
		/// </summary>
		public virtual bool CheckMacro(IProject project, SF_Component source, string eventID)
		{
			System.IO.MemoryStream OutStream = new MemoryStream();
			Prop_Event Data = null;

			ArrayList ExecuteableVarID=new ArrayList();

			MacroManager MM = MacroManager.GetMacroManager;

			// 巨集編譯
			Data = source.PropEventTable.GetEvent(eventID);

            if (!MM.MacroMacroTranslate(0, Data.MacroCode, ExecuteableVarID, OutStream))
            {
                OutStream.Close();
                return false;
            }
			OutStream.Close();
            return true;
		}

		/// <summary>
		/// The resource set name is built from the current UI language, so the message keys Msg1 to
		/// Msg14 must exist in the resource set for each language.
		/// </summary>
		public override bool Checked(IProject project, BaseComponent source)
		{
			//Property Service
			IPropertyService propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			//目前使用的語系
			string CurrentLang = ServiceManager.WorkbenchService.UiLanguage;
			//多國語系
			_RM = new System.Resources.ResourceManager("Vallera.DalmeRio.Component.SF_Component.Resource.Checked_" + CurrentLang, this.GetType().Assembly); 
			// Starts true and only ever changes to false, so the four checks below combine as a
			// logical AND.
			bool result = true;

			_ws = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");
			_outputPad = (Vallera.DalmeRio.UI.IOutputPad)this._ws.PadViewManager.FindViewByID("OutputPad");
			_component = source as SF_Component;
			_vm = project.GetManager("VariableManager") as VariableManager;

			// Each check runs on its own, with no short-circuit, so errors from every property
			// reach the output pad together.
			if(!PropVisibleCheck(project,source))
			{
				result = false;
			}
			if(!PropEnableCheck(project, source))
			{
				result = false;
			}
			if(!PropMoveOffsetCheck(project,source))
			{
				result = false;
			}
			if(!PropSizeOffsetCheck(project,source))
			{
				result = false;
			}

			return result;
		}

		//編譯時檢查參數部分
		private bool PropVisibleCheck(IProject project,BaseComponent source)
		{
			bool result = true;

			// When visibility control is turned off, neither the range nor the variable is
			// checked.
			if(!_component.PropVisible.IsUse)
			{
				return true;
			}
			// An inverted range is reported as Msg1, for example MaxValue 0 with MinValue 1. The
			// variable check below still runs, so one property can produce two messages.
			if(_component.PropVisible.MaxValue < _component.PropVisible.MinValue)
			{
                string s = string.Format(this._RM.GetString("Msg1"), _component.Name);
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}
			// The tag ID must resolve in the project's variables. A missing variable gives Msg2,
			// and a String variable gives Msg3 with the type name. Every other type, including
			// Bit, is accepted here.
			Variable var = _vm.GetVariable(_component.PropVisible.Tag.ID);
			if(var == null)
			{
                string s = string.Format(this._RM.GetString("Msg2"), _component.Name);
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}
			else if(var.Type == (int)DataTypes.String)
			{
                string s = string.Format(this._RM.GetString("Msg3"), _component.Name,((DataTypes)var.Type).ToString());
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}

			return result;
		}

		private bool PropEnableCheck(IProject project,BaseComponent source)
		{
			bool result = true;

			// Follows the same rules as the visibility check, but reads VarTag and reports Msg8,
			// Msg9 and Msg10.
			if(!_component.PropEnable.IsUse)
			{
				return true;
			}
			if(_component.PropEnable.MaxValue < _component.PropEnable.MinValue)
			{
                string s = string.Format(this._RM.GetString("Msg8"), _component.Name);
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}
			Variable var = _vm.GetVariable(_component.PropEnable.VarTag.ID);
			if(var == null)
			{
                string s = string.Format(this._RM.GetString("Msg9"), _component.Name);
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}
			else if(var.Type == (int)DataTypes.String)
			{
                string s = string.Format(this._RM.GetString("Msg10"), _component.Name,((DataTypes)var.Type).ToString());
				ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
				this._outputPad.Message(message);
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Checks the horizontal and vertical axes on their own, each only when its own IsUse flag
		/// is set. Both String and Bit variables are rejected. The horizontal axis reports Msg4 and
		/// Msg5, and the vertical axis reports Msg6 and Msg7.
		/// </summary>
		private bool PropMoveOffsetCheck(IProject project,BaseComponent source)
		{
			bool result = true;

			//水平
			if(_component.PropMoveOffset.H_IsUse)
			{
				Variable var = _vm.GetVariable(_component.PropMoveOffset.H_VarTag.ID);
				if(var == null)
				{
                    string s = string.Format(this._RM.GetString("Msg4"), _component.Name);
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
				else if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
                    string s = string.Format(this._RM.GetString("Msg5"), _component.Name,((DataTypes)var.Type).ToString());
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
			}

			//垂直
			if(_component.PropMoveOffset.V_IsUse)
			{
				Variable var = _vm.GetVariable(_component.PropMoveOffset.V_VarTag.ID);
				if(var == null)
				{
                    string s = string.Format(this._RM.GetString("Msg6"), _component.Name);
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
				else if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
                    string s = string.Format(this._RM.GetString("Msg7"), _component.Name, ((DataTypes)var.Type).ToString());
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Follows the same per-axis rules as the move-offset check, but for the size offset, with
		/// Msg11 and Msg12 for horizontal and Msg13 and Msg14 for vertical.
		/// </summary>
		private bool PropSizeOffsetCheck(IProject project,BaseComponent source)
		{
			bool result = true;

			//水平
			if(_component.PropSizeOffset.H_IsUse)
			{
				Variable var = _vm.GetVariable(_component.PropSizeOffset.H_VarTag.ID);
				if(var == null)
				{
                    string s = string.Format(this._RM.GetString("Msg11"), _component.Name);
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
				else if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
                    string s = string.Format(this._RM.GetString("Msg12"), _component.Name, ((DataTypes)var.Type).ToString());
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
			}

			//垂直
			if(_component.PropSizeOffset.V_IsUse)
			{
				Variable var = _vm.GetVariable(_component.PropSizeOffset.V_VarTag.ID);
				if(var == null)
				{
                    string s = string.Format(this._RM.GetString("Msg13"), _component.Name);
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
				else if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
                    string s = string.Format(this._RM.GetString("Msg14"), _component.Name, ((DataTypes)var.Type).ToString());
					ComponentErrorMessage message = new ComponentErrorMessage(s,  project, source.GetScreen(),source);
					this._outputPad.Message(message);
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a code instead of reporting anything. It returns 1 when the variable is missing,
		/// 0 when its type matches one of the given types, and 2 otherwise, which includes an empty
		/// types array. It fetches its own VariableManager, so it does not depend on Checked having
		/// run.
		/// </summary>
		protected int CheckVariable(IProject project, BaseComponent source, Guid varID, DataTypes[] types)
		{
			VariableManager VM = project.GetManager("VariableManager") as VariableManager;

			// 變數檢查
			Variable Var = VM.GetVariable(varID);
			if(Var == null)
			{
				return 1;
			}
			foreach(DataTypes Type in types)
			{ 
				if(Var.Type == (int)Type)
				{
					return 0;
				}
			}
			return 2;
		}
	}
}
