/*
 * Checks a trend graph component before compiling and reports each problem to the output pad.
 * Checked first stores the resource manager, output pad, sampling manager and variable manager in
 * fields. CheckSamplingTag and CheckVarTag read those fields, so they only work after Checked has
 * set them. Checked then checks the sampling tag for charts that are not XY charts, the Y limit
 * variables, the X and Y axis variables chosen by each axis label style, and, for XY charts, each
 * curve variable. Every check runs even after an earlier one fails, and a shared result flag
 * collects the outcome.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for SF_TrendGraphChecked.
	/// </summary>
	public class SF_TrendGraphChecked : SF_ComponentChecked
	{
		private const string ResourceSpace = "Vallera.DalmeRio.Component.SF_TrendGraph.Resource.Check";

		private IOutputPad _outputPad;
		/// <summary>
		/// Set by Checked for each call and read by CheckSamplingTag to resolve sampling tags.
		/// </summary>
		private DataSamplingManager _dsm;
		/// <summary>
		/// Set by Checked for each call and read by CheckVarTag to resolve variable tags.
		/// </summary>
		private VariableManager _vm;
		private System.Resources.ResourceManager _rm;

		public SF_TrendGraphChecked()
		{
		}

		/// <summary>
		/// Returns false and reports ErrorMsg1 when no sampling tag was chosen (the default Guid),
		/// or ErrorMsg2 when the Guid is not found in the sampling manager.
		/// </summary>
		private bool CheckSamplingTag(IProject project, BaseComponent source, Guid SamplingIndex, string ComponentName, string ErrorMsg1, string ErrorMsg2)
		{
			if(SamplingIndex == new Guid())
			{
				string strErrorMessage = string.Format(ErrorMsg1 , ComponentName);
				_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
				return false;
			}
			SamplingStructure sampling = _dsm.GetSampling(SamplingIndex);
			if(sampling == null)
			{
				string strErrorMessage = string.Format(ErrorMsg2 , ComponentName);
				_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks that a variable reference is set, exists, and is neither String nor Bit. With
		/// VarCount zero the messages get only the component name. Any other count, including -1,
		/// is passed as format argument {1} and moves the type name to {2}. For example, a missing
		/// variable on the third curve formats ErrorMsg28 with (name, 3).
		/// </summary>
		private bool CheckVarTag(IProject project, BaseComponent source, Guid VarIndex, string ComponentName, int VarCount, string ErrorMsg1, string ErrorMsg2, string ErrorMsg3)
		{
			if(VarCount == 0)
			{
				//Single variable tag
				if(VarIndex == new Guid())
				{
					string strErrorMessage = string.Format(ErrorMsg1 , ComponentName);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					return false;
				}
				Variable var = _vm.GetVariable(VarIndex);
				if(var == null)
				{
					string strErrorMessage = string.Format(ErrorMsg2 , ComponentName);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					return false;
				}
				//Not in Binary and Text formats
				if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
					// Here the type name is argument {1}, because no count is part of the message.
					string message = string.Format(ErrorMsg3 , ComponentName, ((SupportDataTypes)var.Type).ToString());
					_outputPad.Message( new ComponentErrorMessage(message, project, source.GetScreen(), source) );
					return false;
				}
			}
			else
			{
				//Variable tag in a list, the number is part of the message
				if(VarIndex == new Guid())
				{
					string strErrorMessage = string.Format(ErrorMsg1 , ComponentName, VarCount);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					return false;
				}
				Variable var = _vm.GetVariable(VarIndex);
				if(var == null)
				{
					string strErrorMessage = string.Format(ErrorMsg2 , ComponentName, VarCount);
					_outputPad.Message( new ComponentErrorMessage(strErrorMessage, project, source.GetScreen(), source) );
					return false;
				}
				//Not in Binary and Text formats
				if(var.Type == (int)DataTypes.String || var.Type == (int)DataTypes.Bit)
				{
					// The count sits between the name and the type name, so the list message
					// resources must use {1} for the count and {2} for the type.
					string message = string.Format(ErrorMsg3 , ComponentName, VarCount, ((SupportDataTypes)var.Type).ToString());
					_outputPad.Message( new ComponentErrorMessage(message, project, source.GetScreen(), source) );
					return false;
				}
			}
			return true;
		}

		public override bool Checked(IProject project, BaseComponent source)
		{
			IPropertyService prService = (IPropertyService)ServiceManager.GetService(ServiceManager.Services.PropertyService);

			bool result = true;

			string tmpLanguage = ServiceManager.WorkbenchService.UiLanguage;
			// The resource manager is built again on each call, so a change of UI language shows
			// up in the next check.
			_rm = new System.Resources.ResourceManager(ResourceSpace + tmpLanguage, this.GetType().Assembly);
			WorkbenchService ws = (WorkbenchService) ServiceManager.GetService(ServiceManager.Services.WorkbenchService);
			_outputPad = (IOutputPad) ws.PadViewManager.FindViewByID("OutputPad");

			// Both managers must be stored before any helper call below, because the helpers read
			// them from fields.
			_dsm = (DataSamplingManager)project.GetManager("DataSamplingManager");
			_vm = (VariableManager)project.GetManager("VariableManager");

			SF_TrendGraph component = source as SF_TrendGraph;
			if(component == null)
			{
				// When the source is not a trend graph, false is returned at once and the base and
				// property checks are skipped.
				_outputPad.Message( new ComponentErrorMessage(_rm.GetString("ErrorMsg0"), project, source.GetScreen(), source) );
				return false;
			}
			// A base failure only clears the result, so the trend-specific checks still report
			// their own errors.
			if(!base.Checked(project, source))
			{
				result = false;
			}

			//****Start checking the sampling tag of the trend graph
			if(component.PropSamplingGeneral.ChartStyle != ChartStyle.XYChart)
			{
				// For every chart style except XY, a sampling tag is required and must exist.
				string strErrorMsg1 = _rm.GetString("ErrorMsg1");
				string strErrorMsg2 = _rm.GetString("ErrorMsg2");
				if(!CheckSamplingTag(project, source, component.PropSamplingGeneral.TrendChartTag,component.Name, strErrorMsg1, strErrorMsg2))
				{
					result = false;
				}
			}

			//****Start checking whether the Y axis upper limit variable is legal
			if(component.PropSamplingGeneral.YMaxLimit.IsUse && component.PropSamplingGeneral.YMaxLimit.LimitSet.Type == 1)// axis Max limit is variable
			{
				// Checked only when the limit is enabled and its type is 1; an unused or constant
				// limit needs no variable.
				string strErrorMsg3 = _rm.GetString("ErrorMsg3");
				string strErrorMsg4 = _rm.GetString("ErrorMsg4");
				string strErrorMsg5 = _rm.GetString("ErrorMsg5");
				if(!CheckVarTag(project, source, component.PropSamplingGeneral.YMaxLimit.LimitSet.Tag.ID, component.Name, -1, strErrorMsg3, strErrorMsg4, strErrorMsg5))
				{
					result = false;
				}
			}

			//****Start checking whether the Y axis lower limit variable is legal
			if(component.PropSamplingGeneral.YMinLimit.IsUse && component.PropSamplingGeneral.YMinLimit.LimitSet.Type == 1)// axis Min limit is variable
			{
				// Mirrors the upper limit check with its own three message resources.
				string strErrorMsg6 = _rm.GetString("ErrorMsg6");
				string strErrorMsg7 = _rm.GetString("ErrorMsg7");
				string strErrorMsg8 = _rm.GetString("ErrorMsg8");
				if(!CheckVarTag(project, source, component.PropSamplingGeneral.YMinLimit.LimitSet.Tag.ID, component.Name, -1, strErrorMsg6, strErrorMsg7, strErrorMsg8))
				{
					result = false;
				}
			}

			//****Start checking the axis number value type of the X axis
			switch(component.PropSamplingXAxis.LabelStyle)
			{
				// With numeric labels the maximum and minimum limits are checked independently, so
				// both can report errors in one pass.
				case LabelStyle.Number:
					if(component.PropSamplingXAxis.MaxLimit.Type == 1)
					{
						string strErrorMsg9 = _rm.GetString("ErrorMsg9");
						string strErrorMsg10 = _rm.GetString("ErrorMsg10");
						string strErrorMsg11 = _rm.GetString("ErrorMsg11");
						if(!CheckVarTag(project, source, component.PropSamplingXAxis.MaxLimit.Tag.ID, component.Name, -1, strErrorMsg9, strErrorMsg10, strErrorMsg11))
						{
							result = false;
						}
					}

					if(component.PropSamplingXAxis.MinLimit.Type == 1)
					{
						string strErrorMsg12 = _rm.GetString("ErrorMsg12");
						string strErrorMsg13 = _rm.GetString("ErrorMsg13");
						string strErrorMsg14 = _rm.GetString("ErrorMsg14");
						if(!CheckVarTag(project, source, component.PropSamplingXAxis.MinLimit.Tag.ID, component.Name, -1, strErrorMsg12, strErrorMsg13, strErrorMsg14))
						{
							result = false;
						}
					}
					break;
				// With date and time labels only the time interval variable is checked; any other
				// label style skips the X axis checks.
				case LabelStyle.DataAndTime:
					if(component.PropSamplingXAxis.TimeInterval.Type == 1)//time type is variable
					{
						string strErrorMsg15 = _rm.GetString("ErrorMsg15");
						string strErrorMsg16 = _rm.GetString("ErrorMsg16");
						string strErrorMsg17 = _rm.GetString("ErrorMsg17");
						if(!CheckVarTag(project, source, component.PropSamplingXAxis.TimeInterval.Tag.ID, component.Name, -1, strErrorMsg15, strErrorMsg16, strErrorMsg17))
						{
							result = false;
						}
					}
					break;
			}
			//****END checking the axis number value type of the X axis

			//****Start checking the axis number value type of the Y axis
			switch(component.PropSamplingYAxis.LabelStyle)
			{
				// Same pattern as the X axis, using message resources 18 to 26 so that errors name
				// the Y axis.
				case LabelStyle.Number:
					if(component.PropSamplingYAxis.MaxLimit.Type == 1)
					{
						string strErrorMsg18 = _rm.GetString("ErrorMsg18");
						string strErrorMsg19 = _rm.GetString("ErrorMsg19");
						string strErrorMsg20 = _rm.GetString("ErrorMsg20");
						if(!CheckVarTag(project, source, component.PropSamplingYAxis.MaxLimit.Tag.ID, component.Name, -1, strErrorMsg18, strErrorMsg19, strErrorMsg20))
						{
							result = false;
						}
					}

					if(component.PropSamplingYAxis.MinLimit.Type == 1)
					{
						string strErrorMsg21 = _rm.GetString("ErrorMsg21");
						string strErrorMsg22 = _rm.GetString("ErrorMsg22");
						string strErrorMsg23 = _rm.GetString("ErrorMsg23");
						if(!CheckVarTag(project, source, component.PropSamplingYAxis.MinLimit.Tag.ID, component.Name, -1, strErrorMsg21, strErrorMsg22, strErrorMsg23))
						{
							result = false;
						}
					}
					break;
				case LabelStyle.DataAndTime:
					if(component.PropSamplingYAxis.TimeInterval.Type == 1)
					{
						string strErrorMsg24 = _rm.GetString("ErrorMsg24");
						string strErrorMsg25 = _rm.GetString("ErrorMsg25");
						string strErrorMsg26 = _rm.GetString("ErrorMsg26");
						if(!CheckVarTag(project, source, component.PropSamplingYAxis.TimeInterval.Tag.ID, component.Name, -1, strErrorMsg24, strErrorMsg25, strErrorMsg26))
						{
							result = false;
						}
					}
					break;
			}
			//****END checking the axis number value type of the Y axis

			//****For an XY trend, the curve variables must also be checked
			if(component.PropSamplingGeneral.ChartStyle == ChartStyle.XYChart)
			{
				int lineNumber = 1;//To indicate the line number of the error message
				foreach(CurveStructure curve in component.PropSamplingSeriesCurve.Curves)
				{
					string strErrorMsg27 = _rm.GetString("ErrorMsg27");
					string strErrorMsg28 = _rm.GetString("ErrorMsg28");
					string strErrorMsg29 = _rm.GetString("ErrorMsg29");
					if(!CheckVarTag(project, source, curve.XYChartTag.ID, component.Name, lineNumber, strErrorMsg27, strErrorMsg28, strErrorMsg29))
					{
						result = false;
					}
					lineNumber++;//Accumulate line number
				}
			}

			return result;
		}
	}
}
