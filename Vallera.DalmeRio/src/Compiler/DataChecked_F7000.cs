/*
 * Validates an F7000 project before compiling. It first rebuilds the macro manager's TagInfo table
 * from the project's variables, then runs a fixed sequence of checkers and announces most of them
 * on the output pad. A failing checker usually only clears the result, so the later checkers still
 * run and report their own problems. A failing variable check is the exception: it returns false
 * at once.
 */
using System;
using System.Data;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Device;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// CheckedData 的摘要說明。
	/// </summary>
	public class DataChecked_F7000 : IDataChecked
	{
		public DataChecked_F7000(){}
		#region 私有函數
		/// <summary>
		/// Refills TagInfo with one row per variable, in the order GetVariables returns them. The
		/// table is cleared first so the sequential ID restarts at 1 on every run; three variables
		/// get IDs 1, 2 and 3. GID holds the variable's Guid as a string.
		/// </summary>
		private void InitialMacroDatabase(IProject project)
		{
			MacroManager macroManager = MacroManager.GetMacroManager;
			Project.F7000.VariableManager varManager = (Project.F7000.VariableManager)project.GetManager("VariableManager");
			System.Data.DataTable dt_tag = macroManager.SMDataSet.Tables["TagInfo"];
			dt_tag.Rows.Clear();
			Project.F7000.Variable[] vars = varManager.GetVariables();
			DataRow row;
			int id = 1;
			foreach(Project.F7000.Variable var in vars)
			{
				row = dt_tag.NewRow();
				row["GID"] = var.ID.ToString();
				row["ID"] = id++;
				row["Name"] = var.Name;
				row["ArrayLength"] = var.Length;
				row["Type"] = var.Type;
				// PLCTag is the inverse of IsInternal: only non-internal variables are marked as
				// PLC tags.
				if (var.IsInternal == false)
				{
					row["PLCTag"] = true;
				}
				else
				{
					row["PLCTag"] = false;
				}
				dt_tag.Rows.Add(row);
			}
		}
		#endregion 私有函數

		#region 公開函數
		public bool DataChecked(IProject project)
		{
			bool res = true;
			F7Project f7project = project as F7Project;
			WorkbenchService workbenchService = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			IOutputPad outputPad = (IOutputPad)workbenchService.PadViewManager.FindViewByID("OutputPad");
			VariableChecked vChecked = new VariableChecked();
			ConnectChecked cChecked = new ConnectChecked();
			SettingChecked sChecked = new SettingChecked();
			ComponentChecked compChecked = new ComponentChecked();
			AlarmChecked aChecked = new AlarmChecked();
			RecipeChecked rChecked = new RecipeChecked();
			PassWordChecked pChecked = new PassWordChecked();
			DataSamplingChecked dataChecked = new DataSamplingChecked();
			FrameControlChecked frameChecked = new FrameControlChecked();
			ScheduleChecked schChecked = new ScheduleChecked();
			SubMacroChecked macChecked = new SubMacroChecked();
			AuxiliaryButtonDataChecked auxChecked = new AuxiliaryButtonDataChecked();
			MqttChecked mqChecked = new MqttChecked();
			SipMapChecked sipChecked = new SipMapChecked();
			// The tag table is rebuilt before any checker runs, so it reflects the project's
			// current variables during checking.
			InitialMacroDatabase(project);

			outputPad.Message("Checking Project Settings");
			if(!sChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Connections");
			if(!cChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Variables");
			// Unlike the other checks, a variable failure returns immediately, so none of the
			// later checks run or print their messages.
			if(!vChecked.Checked(f7project))
			{
				return false;
			}
			outputPad.Message("Checking Screens and Components");
			if(!compChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Alarms");
			if(!aChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Recipes");
			if(!rChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Password");
			if(!pChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Data Sampling");
			if(!dataChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking Screen Control");
			if(!frameChecked.Checked(f7project))
			{
				res=false;
			}
			outputPad.Message("Checking Schedules");
			if (!schChecked.Checked(f7project))
			{
				res=false;
			}
			outputPad.Message("Checking Sub Macros");
			if (!macChecked.Checked(f7project))
			{
				res= false;
			}
			outputPad.Message("Checking MQTT");
			if (!mqChecked.Checked(f7project))
			{
				res = false;
			}
			outputPad.Message("Checking SIP Setting");
			if (!sipChecked.Checked(f7project))
			{
				res = false;
			}

			// This check prints no progress message, but its failure still makes the overall
			// result false.
			if(!auxChecked.Checked(f7project))
			{
				res= false;
			}

			// True only when every check that ran passed.
			return res;
		}
		#endregion 公開函數
	}
}
