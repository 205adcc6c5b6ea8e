/*
 * Holds the settings of a function button whose function code is ExportAlarmData: a file name, an
 * output type and an optional group tag with its format and constant. The settings are saved and
 * loaded through the Persistent stream pair and written to and read from the compiled binary form
 * through Compiler and Uncompiler. Each pair must keep the same field order. DataChecked validates
 * the settings before use, reporting problems to the output pad, and hands the group tag check to
 * CheckVar. EnumerateTag and Search expose GroupTag to tag listing and searching.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component.Buttons;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component.Buttons
{
	public class FunExportAlarmData : AbstractFunction
	{
		public override Functions FunctionCode
		{
			get{ return Functions.ExportAlarmData; }
		}

		/// <summary>
		/// DataChecked rejects an empty name and any name that contains one of \ / : * ? " &lt;
		/// &gt; |.
		/// </summary>
		public string FileName = "AlarmLog.csv";
		/// <summary>
		/// DataChecked rewrites a zero or negative value to 1 in place.
		/// </summary>
		public int OutputType = 1;

		/// <summary>
		/// Both fields are assigned only inside DataChecked. CheckVar relies on them, so it must
		/// run after DataChecked has set them.
		/// </summary>
		private IOutputPad _outputPad;
		private System.Resources.ResourceManager _RM;

		/// <summary>
		/// When this is 1, DataChecked requires GroupTag to name an existing variable that is not
		/// of Bit type.
		/// </summary>
		public int GroupFormat = 0;
		public uint GroupConstent = 1;
		public Guid GroupTag = Guid.Empty;

		public FunExportAlarmData(SF_FunctionButton source) : base(source)
		{
		}

		override public System.Windows.Forms.Control GetPropertyPanel()
		{
			ExportAlarmDataPanel panel = new ExportAlarmDataPanel();
			panel.Project = Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		override public void OnSaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Version 2001 marks a stream that carries the three group fields. OnLoadFromStream
			// reads those fields only for 2001 or later.
			writer.Write(2001);		// version
			writer.Write(this.ActionFlag);				// 動作旗標設定
			writer.Write(this.FileName);	//檔案名稱
			writer.Write(this.OutputType);		//輸出類別
			writer.Write(GroupFormat);
			writer.Write(GroupConstent);
			writer.Write(GroupTag);
		}
		
		override public void OnLoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			// With a format of 2000, only ActionFlag, FileName and OutputType are read, so the
			// group fields keep their current values (0, 1 and Guid.Empty on a new object).
			int format = reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();		// 動作旗標設定
			this.FileName = reader.ReadString();	//檔案名稱
			this.OutputType = reader.ReadInt32();		//輸出類別
			if(format >= 2001)
			{
				GroupFormat = reader.ReadInt32();
				GroupConstent = reader.ReadUInt32();
				GroupTag = reader.ReadGuid();
			}
		}

		override public void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			// Uncompiler reads this layout back in the same order. ActionFlag is stored as an
			// Int32 of 1 or 0, and GroupTag is stored as the integer that DataConvert.VarGuidToInt
			// gives for it in resData.
			BinaryWriter binWriter = new BinaryWriter(stream);
			binWriter.Write(Convert.ToInt32(this.ActionFlag));
			StringProcess.WriteString(binWriter, this.FileName);
			binWriter.Write(this.OutputType);
			binWriter.Write(GroupFormat);
			binWriter.Write(GroupConstent);
			binWriter.Write(DataConvert.VarGuidToInt(GroupTag, resData));
		}
		override public void Uncompiler(int version, BaseComponent c, DataSet resData, Stream stream)
		{
			base.Uncompiler (version, c, resData, stream);
			BinaryReader binReader = new BinaryReader(stream);
			this.ActionFlag = Convert.ToBoolean( binReader.ReadInt32());
			this.FileName = StringProcess.ReadString(binReader);
			this.OutputType = (int)binReader.ReadInt32();
			// This compiled-format version follows its own numbering, separate from the 2001
			// persistence version. Data below 1009 has no group fields, so they keep their current
			// values.
			if(version >= 1009)
			{
				GroupFormat = binReader.ReadInt32();
				GroupConstent = binReader.ReadUInt32();
				// The stored integer is turned back into a variable Guid through resData.
				GroupTag = this.GetTagGuid((int)binReader.ReadInt32(), resData);
			}
		}

		override public bool DataChecked(IProject project)
		{
			char[] CaracterToEvaluate = new char[]{ '\\', '/', ':', '*', '?', '"', '<', '>', '|'};
			IPropertyService ps = (IPropertyService)ServiceManager.GetService("PropertyService");
			string uiLanguage = ServiceManager.WorkbenchService.UiLanguage;
			string filename = @"Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_"+uiLanguage;
			_RM = new System.Resources.ResourceManager(filename, this.GetType().Assembly);
			WorkbenchService ws = (WorkbenchService)ServiceManager.GetService("WorkbenchService");
			_outputPad = (IOutputPad)ws.PadViewManager.FindViewByID("OutputPad");

			if (FileName == "")
			{
				string ErrorMsg = string.Format(_RM.GetString("Msg16"), Button.Name);
				_outputPad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				return false;
			}

			// The loop stops at the first forbidden character found, so only one Msg17 message is
			// reported, however many bad characters there are.
			foreach (char CanGet in CaracterToEvaluate)
			{
				if (FileName.IndexOf(CanGet) >= 0)
				{
					string ErrorMsg = string.Format(_RM.GetString("Msg17"), Button.Name);
					_outputPad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
					return false;
				}
			}

			if (OutputType <= 0)
				OutputType = 1;

			if(GroupFormat==1)
			{
				string ErrorMsg1 = _RM.GetString("Msg35");
				string ErrorMsg2 = _RM.GetString("Msg36");
				string ErrorMsg3 = _RM.GetString("Msg37");
				// CheckVar reports at most one message: Msg35 for an empty Guid, Msg36 for an
				// unknown variable, or Msg37 for a Bit variable.
				if(!CheckVar(project, GroupTag, ErrorMsg1, ErrorMsg2, ErrorMsg3))
					return false;
			}

			return true;
		}

		private bool CheckVar(IProject project, Guid VarTag, string ErrorMsg1, string ErrorMsg2, string ErrorMsg3)
		{
			if (VarTag == Guid.Empty)
			{
				string ErrorMsg = string.Format(ErrorMsg1, Button.Name);
				_outputPad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				return false;
			}

			VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
			Variable tag = varManager.GetVariable(VarTag);
			if (tag == null)
			{
				string ErrorMsg = string.Format(ErrorMsg2, Button.Name);
				_outputPad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				return false;
			}

			if (tag.Type == (int)SupportDataTypes.Bit)
			{
				// Msg37 gets the button name and the variable's type name as its two format
				// arguments.
				string ErrorMsg = string.Format(ErrorMsg3, Button.Name, ((SupportDataTypes)tag.Type).ToString());
				_outputPad.Message(new ComponentErrorMessage(ErrorMsg, project, Button.GetScreen(), Button));
				return false;
			}
			return true;
		}

		public override void EnumerateTag(EnumerateTagType type, System.Collections.ArrayList output)
		{
			base.EnumerateTag (type, output);
			// GroupTag is listed for every enumeration type except Write, even when GroupFormat is
			// not 1 or the Guid is empty.
			if (type != EnumerateTagType.Write)
			{
				output.Add(this.GroupTag);
			}
		}

		public override void Search(SearchArgument e, ResourceManager rm, System.Collections.ArrayList outputList)
		{
			base.Search (e, rm, outputList);
			// The match is an exact, case-sensitive comparison between the search value and the
			// Guid's string form.
			if (this.GroupTag.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("19-1")));
			}
		}
	}
}
