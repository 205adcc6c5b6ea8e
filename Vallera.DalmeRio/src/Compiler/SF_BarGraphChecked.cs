/*
 * Validates a bar-graph component before compilation and returns false if any check fails. Every
 * check still runs after a failure, so all problems are listed in one pass, each as a
 * ComponentErrorMessage on the workbench output pad. It first runs the base component checks, then
 * resolves the read variable and the range, target and warning variables through the project's
 * VariableManager. A bound taken from a variable must exist and share the read variable's type,
 * and constant ranges must have max strictly above min. Message texts come from a resource set
 * chosen by the workbench UI language.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_BarGraphChecked : SF_ComponentChecked
	{
		/// <summary>
		/// These fields are reassigned at the start of every Checked call and are only read within
		/// that call.
		/// </summary>
		private WorkbenchService _ws;
		private IOutputPad _outputPad;
		private SF_BarGraph _component;
		private ResourceManager _RM;

		public SF_BarGraphChecked()
		{
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			String MsgLan = ServiceManager.WorkbenchService.UiLanguage;

			#region 初始各類元件

			// The resource base name ends with the UI language, so each language needs a matching
			// embedded resource; without one, ResourceManager.GetString throws
			// MissingManifestResourceException when a message is first fetched.
			_RM = new ResourceManager("Vallera.DalmeRio.Component.SF_BarGraph.Resource.Checked_"+MsgLan, this.GetType().Assembly);
			bool result = true;
			_ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");


			// The source is expected to be an SF_BarGraph; any other type leaves _component null,
			// and the property reads below would then throw.
			_component = source as SF_BarGraph;
			VariableManager vm = (VariableManager)project.GetManager("VariableManager");

			// A base failure only clears result and does not return early, so the bar-graph
			// specific messages are still reported.
			if (!base.Checked (project, source))
				result = false;

			// Variable Detection
			Variable var = vm.GetVariable(_component.PropReadTag.ID);
			// The read tag must resolve to a project variable; otherwise Msg1 is reported and
			// every later type comparison is skipped, because each one requires var to be
			// non-null.
			if (var == null)
			{
				string errormsg = string.Format(_RM.GetString("Msg1"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}
			else
			{
				// A String or Bit read variable is rejected, and the message includes the type
				// name taken from the DataTypes enum.
				if ((var.Type == (int) DataTypes.String)||(var.Type == (int) DataTypes.Bit))
				{
					string errormsg = string.Format(_RM.GetString("Msg2"),_component.Name,((DataTypes)var.Type).ToString());
					_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
					result = false;
				}

			}

			// All five lookups happen unconditionally; whether a result matters depends on the
			// source type and enable flags tested below.
			Variable varMax = vm.GetVariable(_component.NormalnNmberRange.MaxVarID.ID);
			Variable varMin = vm.GetVariable(_component.NormalnNmberRange.MinVarID.ID);
			Variable varTg  = vm.GetVariable(_component.PropBarGraph.Target_ReadVarID.ID);
			Variable varWMax = vm.GetVariable(_component.AlarumNumberRange.MaxVarID.ID);
			Variable varWMin = vm.GetVariable(_component.AlarumNumberRange.MinVarID.ID);

			// Each bound follows the same pattern: a missing variable is reported only when that
			// bound's source type is Variable, and a type mismatch is checked only when both the
			// read variable and the bound variable exist.
			if (varMax == null && _component.NormalnNmberRange.MaxType == (Int32)DataSourceType.Variable)
			{

				string errormsg = string.Format(_RM.GetString("Msg6"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}
				else if (var != null && varMax != null && _component.NormalnNmberRange.MaxType == (Int32)DataSourceType.Variable
				&& var.Type != varMax.Type)
			{
				string errormsg= string.Format(_RM.GetString("Msg3"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}

				if (varMin == null && _component.NormalnNmberRange.MinType == (Int32)DataSourceType.Variable)
				{

				string errormsg = string.Format(_RM.GetString("Msg7"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
					result = false;
				}
				else if (var != null && varMin != null && _component.NormalnNmberRange.MinType == (Int32)DataSourceType.Variable
					&& var.Type != varMin.Type)
				{
				string errormsg = string.Format(_RM.GetString("Msg4"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
					result = false;
				}


				// Target checks apply only while TargetIsUse is set.
				if (varTg == null && _component.PropBarGraph.TargetIsUse && _component.PropBarGraph.TargetType == (Int32)DataSourceType.Variable)
				{

				string errormsg = string.Format(_RM.GetString("Msg8"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
					result = false;
				}
				else if (var != null && varTg != null && _component.PropBarGraph.TargetIsUse && _component.PropBarGraph.TargetType == (Int32)DataSourceType.Variable
					&& var.Type != varTg.Type)
				{
				string errormsg = string.Format(_RM.GetString("Msg5"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
					result = false;
				}


			// Warning-range checks apply only while WarningIsUse is set.
			if (varWMax == null  && _component.PropBarGraph.WarningIsUse && _component.AlarumNumberRange.MaxType == (Int32)DataSourceType.Variable)
			{

				string errormsg = string.Format(_RM.GetString("Msg9"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}
			else if (var != null && varWMax != null && _component.PropBarGraph.WarningIsUse && _component.AlarumNumberRange.MaxType == (Int32)DataSourceType.Variable
				&& var.Type != varWMax.Type)
			{
				string errormsg = string.Format(_RM.GetString("Msg11"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}

			if (varWMin == null    && _component.PropBarGraph.WarningIsUse && _component.AlarumNumberRange.MinType == (Int32)DataSourceType.Variable)
			{

				string errormsg = string.Format(_RM.GetString("Msg10"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}
			else if (var != null && varWMin != null && _component.PropBarGraph.WarningIsUse && _component.AlarumNumberRange.MinType == (Int32)DataSourceType.Variable
				&& var.Type != varWMin.Type)
			{
				string errormsg = string.Format(_RM.GetString("Msg12"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}


			// Equal constants also fail; for example, Max 100 and Min 100 report Msg13. The normal
			// range is checked whether or not warnings are enabled.
			if (_component.NormalnNmberRange.MaxType == (Int32)DataSourceType.Constant && _component.NormalnNmberRange.MinType == (Int32)DataSourceType.Constant 
				&& _component.NormalnNmberRange.Max_Constant <= _component.NormalnNmberRange.Min_Constant)
			{
				string errormsg = string.Format(_RM.GetString("Msg13"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}

			// The constant warning range is compared only when warnings are enabled.
			if (_component.AlarumNumberRange.MaxType == (Int32)DataSourceType.Constant && _component.AlarumNumberRange.MinType == (Int32)DataSourceType.Constant
				&& _component.PropBarGraph.WarningIsUse
				&& _component.AlarumNumberRange.Max_Constant <= _component.AlarumNumberRange.Min_Constant)
			{
				string errormsg = string.Format(_RM.GetString("Msg14"), _component.Name);
				_outputPad.Message(new ComponentErrorMessage(errormsg, project, source.GetScreen(), source));
				result = false;
			}
			
			#endregion


			return result;
		}
	}
}
