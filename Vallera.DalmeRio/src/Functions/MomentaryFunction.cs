using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using System.IO;

using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Holds a bit tag on while the button is pressed and off when it is released.
	/// </summary>
	public class MomentaryFunction:FunctionBase
	{
		/// <summary>
		/// The tag written by this function accepts Bit data.
		/// </summary>
		public Prop_Tag PropWriteTag=new Prop_Tag(SupportDataTypes.Bit);
		public MomentaryFunction()
		{}
		
		/// <summary>
		/// 唯一代表
		/// </summary>
		public override int ID { get { return 3;}}
		
		/// <summary>
		/// 複製
		/// </summary>
		/// <param name="obj"></param>
		protected override void AssignTo(FunctionBase obj)
		{
			MomentaryFunction of = (MomentaryFunction) obj;
			
			this.PropWriteTag.AssignTo(of.PropWriteTag);
	    
			base.AssignTo (obj);
		}
		
		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns></returns>
		public override FunctionBase Clone()
		{
			MomentaryFunction of = new MomentaryFunction();
			AssignTo(of);
			return of;
		}

		/// <summary>
		/// 取得屬性視窗
		/// </summary>
		/// <param name="project"></param>
		/// <returns></returns>
		public override Control GetPropertyPanel(IProject project)
		{
			MomentaryPanel panel=new MomentaryPanel();
			panel.Project=project;
			panel.PropFunction=this;
			
			panel.RedrawAllContent();
			panel.UpdateData();
			
			return panel;
		}

		/// <summary>
		/// 存檔
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// The version 3000 marks the layout without the old boolean, so LoadFromStream knows
			// whether to skip it.
			writer.Write(DfnFunction.Project_Infinity);
			writer.Write(PropWriteTag.ID);
		}

		/// <summary>
		/// 讀檔
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public override void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			//***相容舊版
			int version = reader.ReadInt32();
			// Older files carry an extra boolean before the tag ID; it is read only to advance
			// past it and is discarded.
			if(version < DfnFunction.Project_Infinity)
			{
				bool isLocal = reader.ReadBoolean();
			}
			
			//***
			PropWriteTag.ID = reader.ReadGuid();
		}
		
		/// <summary>
		/// 電腦語系
		/// </summary>
		/// <param name="project"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Compiler(IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer = new CompileWriter(stream);
			// The compiled form has its own version number, separate from the save version 3000.
			writer.Write(1000);	// Version
			writer.WriteVarID(PropWriteTag.ID, resData);
		}
		
		/// <summary>
		///  設備語系
		/// </summary>
		/// <param name="project"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader reader = new CompileReader(stream);
		
			// The version is read from the stream and overrides the parameter value.
			version = reader.ReadInt32();
			DataTypes dataType=DataTypes.None;
			PropWriteTag.ID = reader.ReadVarID(resData, ref PropWriteTag.Name, ref dataType);
		}
		
		/// <summary>
		/// 檢查
		/// </summary>
		/// <param name="outputMessage"></param>
		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project, ArrayList outputMessage)
		{
			bool ret = true;
			//***初始化設定
			string FullClassName="Vallera.DalmeRio.Project.Functions.Momentary.";

			string languagesetting=ServiceManager.WorkbenchService.UiLanguage;

			VariableManager varManager  = (VariableManager)project.GetManager("VariableManager");


			ResourceManager resx=new ResourceManager(FullClassName+languagesetting ,this.GetType().Assembly);
			
			Vallera.DalmeRio.Project.F7000.Variable writeVariable=varManager.GetVariable(PropWriteTag.ID);
			
			// A tag that is unset or unknown to the variable manager fails the check, as does a
			// String-typed tag; any other type passes.
			if(writeVariable==null){
				string str="["+this.Caption+"]"+resx.GetString("Msg0");//is Empty
				outputMessage.Add(str);
				ret=false;
			}else if(writeVariable.Type==(int)DataTypes.String){
				string str="["+this.Caption+"]"+string.Format(resx.GetString("Msg1"),((DataTypes)writeVariable.Type).ToString());
				outputMessage.Add(str);
				ret=false;
			}

			return ret;
		}
		
		/// <summary>
		/// 列舉參考的Tag
		/// </summary>
		/// <param name="type"></param>
		/// <param name="output"></param>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
		
			// The write tag is listed for every enumeration type except Optional, since the
			// function cannot run without it.
			if(type != EnumerateTagType.Read)
			{
				output.Add(PropWriteTag.ID);
			}
		}

		/// <summary>
		/// 搜尋
		/// </summary>
		/// <param name="e"></param>
		/// <param name="rm"></param>
		/// <param name="outputList"></param>
		public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
		{
			base.Search (e, rm, outputList);			
			
			//writeTag
			if(PropWriteTag.ID.ToString()==e.Value){
				outputList.Add(new SearchResultItem(null, "", "", rm.GetString("3-1")));
			}
			
		}
	}
}
