using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// 設定數值的函數
	/// </summary>
	public class FunSetValue : Vallera.DalmeRio.Component.Buttons.AbstractFunction
	{
		/// <summary>
		/// 寫入資料標籤
		/// </summary>
		public Vallera.DalmeRio.Property.Prop_Tag PropWriteTag;
		/// <summary>
		/// 常數
		/// </summary>
		public decimal Constant = 0;

		/// <summary>
		/// 輸出此函數之函數代碼
		/// </summary>
		public override Functions FunctionCode
		{
			get
			{
				return Functions.SetValue;
			}
		}

		/// <summary>
		/// 建構子
		/// </summary>
		/// <param name="source">設定按鍵</param>
		public FunSetValue(Vallera.DalmeRio.Component.SF_FunctionButton source) : base(source)
		{
			// The write tag accepts integer, float, byte and char types; DataChecked additionally
			// rejects BOOL tags.
			this.PropWriteTag = new Vallera.DalmeRio.Property.Prop_Tag(SupportDataTypes.Int | SupportDataTypes.Word | SupportDataTypes.Long | SupportDataTypes.DWord | SupportDataTypes.Float | SupportDataTypes.Byte | SupportDataTypes.Char);
		}


		/// <summary>
		/// 設定存檔至Stream中
		/// </summary>
		/// <param name="writer"></param>
		/// <remarks>
		/// + 4 bytes for current function version
		/// + 1 byte that can't use tag attribute
		/// + all var data
		/// + all constant data
		/// </remarks>
		public override void OnSaveToStream(Vallera.DalmeRio.PersistentWriter writer, PersistentArgs args)
		{
			// Record layout is version, action flag, tag ID, constant; OnLoadFromStream reads the
			// same fields in the same order, so both must change together.
			writer.Write(2000);
			writer.Write(this.ActionFlag);
			writer.Write(this.PropWriteTag.ID);
			writer.Write(this.Constant);
		}

		/// <summary>
		/// 從stream中載入設定
		/// </summary>
		/// <param name="str"></param>
		public override void OnLoadFromStream(Vallera.DalmeRio.PersistentReader reader, PersistentArgs args)
		{
			// The version is read to keep the stream aligned but does not change how the remaining
			// fields are read.
			int version = reader.ReadInt32();
			this.ActionFlag = reader.ReadBoolean();
			this.PropWriteTag.ID = reader.ReadGuid();
			this.Constant = reader.ReadDecimal();
		}

		/// <summary>
		/// 取得屬性控制器
		/// </summary>
		/// <returns></returns>
		public override Control GetPropertyPanel()
		{
			SetValuePanel panel = new SetValuePanel();
			panel.Project = this.Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}

		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="c"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
		{
			/* 
			  + 資料識別字	ToUInt32
			  + 寫入資料標籤Database Varible Index
			  + 常數值資料

			*/
		
			base.Compiler(c,resData,stream);

			// The writer is not disposed because that would close the caller's stream, which later
			// components still write to.
			BinaryWriter writer = new BinaryWriter(stream);

			// 標籤與值－寫入
			Vallera.DalmeRio.DataTypes writeType = DataConvert.GetVarDataType(
				this.PropWriteTag.ID, resData);

			// action flag
			writer.Write(Convert.ToInt32(this.ActionFlag));
			// Database Variable Index
			writer.Write(DataConvert.VarGuidToInt(
				this.PropWriteTag.ID, resData));

			// Constant Data
			Vallera.DalmeRio.Compiler.CompilerHelper.WriterConstant(writer,resData, 
				this.PropWriteTag.ID, 
				this.Constant);
		}
		/// <summary>
		/// 解編譯
		/// </summary>
		/// <param name="c"></param>
		/// <param name="stream"></param>
		public override void Uncompiler(int version, BaseComponent c, DataSet ds, Stream stream)
		{
							/*
				  + 資料識別字	ToUInt32
				  + 寫入資料標籤Database Varible Index
				  + 常數值資料

			*/
			base.Uncompiler(version, c,ds, stream);

			// Reads must mirror Compiler exactly: flag, variable index, then a constant whose
			// width depends on the tag type.
			BinaryReader reader = new BinaryReader(stream);

			ActionFlag = Convert.ToBoolean(reader.ReadInt32());
			int targetDbIndex = reader.ReadInt32();
			// The compiled form keeps only the variable index, so the tag ID and name are
			// recovered from the dataset.
			this.PropWriteTag.ID = GetTagGuid(targetDbIndex, ds);
			this.PropWriteTag.Name = GetTagName(targetDbIndex, ds);

			// The constant's encoding is chosen by the tag's data type, so the type must be
			// resolved before the constant is read.
			Vallera.DalmeRio.DataTypes writeType = GetTagType(targetDbIndex, ds);


			// Write Variable Data
			// 常數值
         this.Constant = Vallera.DalmeRio.Compiler.UncompilerHelper.ReadConstant(reader, writeType);
		}
		/// <summary>
		/// 檢查屬性
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public override bool DataChecked(IProject project)
		{
			bool ret = true;
			IPropertyService propSevice =(IPropertyService)ServiceManager.GetService("PropertyService");
			WorkbenchService workbenchService=(WorkbenchService) ServiceManager.GetService("WorkbenchService");
			IOutputPad outputpad	 = (IOutputPad) workbenchService.PadViewManager.FindViewByID( "OutputPad" );
			VariableManager variableManager = (VariableManager) project.GetManager("VariableManager");
			string _currentlanguage= ServiceManager.WorkbenchService.UiLanguage;     
			ResourceManager resmg          = new ResourceManager("Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" + _currentlanguage,  this.GetType().Assembly);

			Variable var = null;
			//檢查 監控 Tag是否存在
			var = variableManager.GetVariable(PropWriteTag.ID);
			// A missing tag and a BOOL tag both add a message to the output pad and fail the
			// check; any further checks must not reset ret to true.
			if (var == null)
			{
				string errMsg = string.Format(resmg.GetString("Msg5"), this.Button.Name);
				outputpad.Message(new ComponentErrorMessage(errMsg, project, this.Button.GetScreen(), this.Button));
				ret = false;
			}
			else if (var.Type == (short) Vallera.DalmeRio.DataTypes.Bit)
			{
				string errMsg = string.Format(resmg.GetString("Msg12"), this.Button.Name, ((DataTypes) var.Type).ToString());
				outputpad.Message(new ComponentErrorMessage(errMsg, project, this.Button.GetScreen(), this.Button));
				ret = false;
			}
			return ret;
		}
		/// <summary>
		/// 列舉所使用的Tag
		/// </summary>
		/// <param name="type"></param>
		/// <param name="output"></param>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);

			// A read enumeration returns before the write tag is added, so callers asking
			// for Read get only what the base adds.
			if (type == EnumerateTagType.Read)
				return;

			output.Add(this.PropWriteTag.ID);
		}

		/// <summary>
		/// 搜尋
		/// </summary>
		/// <param name="e"></param>
		/// <param name="rm"></param>
		/// <param name="outputList"></param>
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search(e, rm, outputList);

			// Matching compares the tag GUID as text, so e.Value must be a GUID string in the
			// default format.
			if (this.PropWriteTag.ID.ToString() == e.Value)
			{
				outputList.Add(new SearchResultItem(this.Button, this.Button.Name, "", rm.GetString("7-1")));
			}
		}

		/// <summary>
		/// 取得Hint
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public override string GetHint(IProject project)
		{
			VariableManager varMgr = (VariableManager)project.GetManager("VariableManager");
			Variable var = varMgr.GetVariable(this.PropWriteTag.ID);
            string msg = "";
			// When the tag no longer exists the hint still shows the "W: " prefix with no name
			// after it.
			if (var != null)
			{
                msg = "W: " + var.Name;
			}
			else{
               msg += "W: ";
            }
			return msg;
		}
	}
}
