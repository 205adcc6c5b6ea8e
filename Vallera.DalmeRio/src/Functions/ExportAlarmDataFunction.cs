using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using System.Data;
using System.Resources;
using Vallera.DalmeRio.Service;
namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// ExportAlarmDataFunction 標記功能
	/// </summary>
	public class ExportAlarmDataFunction : FunctionBase
	{
		/// <summary>
		/// 檔案名稱
		/// </summary>
		public string FileName="AlarmLog.csv";
		/// <summary>
		/// 輸出格式 1:確認 2:未確認
		/// </summary>
		public int OutputType = 1;
		/// <summary>
		/// 群組格式
		/// <para>
		/// (1)離散報表
		/// </para>
		/// <para>
		/// (2)內建時間(年月日時分)
		/// </para>
		/// <para>
		/// (3)內建時間(年月日時)
		/// </para>
		/// <para>
		/// (4)內建時間(年月日)
		/// </para>
		/// <para>
		/// (5)內建時間(年月)
		/// </para>
		/// <para>
		/// (6)內建時間(年) 
		/// </para>
		/// </summary>
		public int GroupFormat = 0;
		/// <summary>
		/// 常數值
		/// </summary>
		public uint GroupConstent = 1 ;
		/// <summary>
		/// 群組的標記
		/// </summary>
		public Guid GroupTag = Guid.Empty  ;
		
		/// <summary>
		/// 建構子	
		/// </summary>
		public ExportAlarmDataFunction()
		{
		}
        /// <summary>
        /// This number is the caption resource key and is also used as the search result key
        /// "19-1".
        /// </summary>
        public override int ID
        {
            get
            {
                return 19;
            }
        }
		protected override void AssignTo(FunctionBase obj)
		{
			// Only an ExportAlarmDataFunction may be passed; any other type throws here.
			ExportAlarmDataFunction newObj=(ExportAlarmDataFunction) obj ;
			newObj.FileName = FileName;
			newObj.OutputType = OutputType;
			newObj.GroupFormat=GroupFormat ;
            newObj.GroupConstent = GroupConstent;
            newObj.GroupTag = GroupTag ;
			base.AssignTo (obj);
		}

		public override FunctionBase Clone() 
		{
			ExportAlarmDataFunction newObj=new ExportAlarmDataFunction  ();
			AssignTo ( newObj );
			return newObj;
		}

		public override Control GetPropertyPanel(IProject project)
		{
			ExportAlarmDataPanel exportPanel=new ExportAlarmDataPanel  ();
			exportPanel.Project = project ;
			exportPanel.PropFunction = this;
			// Loads the resource text first; UpdateData may depend on it.
			exportPanel .RedrawAllContent();
			exportPanel.UpdateData();
			return exportPanel;
		}

		/// <summary>
		/// 儲存資料
		/// </summary>
		/// <param name="writer">PersistentWriter</param>
		/// <param name="args">PersistentArgs</param>
		public override void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Format version marker. LoadFromStream expects it first, and older data below 3000
			// holds an extra boolean after it.
			writer.Write(DfnFunction.Project_Infinity);
			// Fields must be read back in exactly this order by LoadFromStream.
			writer.Write(FileName);
			writer.Write(OutputType);
			writer.Write(GroupFormat);
			writer.Write(GroupConstent);
			writer.Write(GroupTag);
		}
		/// <summary>
		/// 讀取資料
		/// </summary>
		/// <param name="reader">PersistentReader</param>
		/// <param name="args">PersistentArgs</param>
		public override void LoadFromStream(PersistentReader reader, PersistentArgs args )
		{
			int version=reader.ReadInt32(); 
			if (version<DfnFunction.Project_Infinity)
			{
				// The boolean from older data is read and dropped so the later fields line up.
				reader.ReadBoolean();
			}
			FileName=reader.ReadString();
			OutputType=reader.ReadInt32();
			GroupFormat = reader.ReadInt32();
			GroupConstent = reader.ReadUInt32();
			GroupTag = reader.ReadGuid ();
		}

		/// <summary>
		/// 編譯功能
		/// </summary>
		/// <param name="project">IProject</param>
		/// <param name="resData">
		/// <para>
		/// DataSet具有下列的Table。
		/// </para>
		/// <para>
		/// (1)變數區
		/// </para>
		/// <para>
		/// 編譯完此變數區會加上一組字串(Var[%s]),
		/// 可使用String.Format()。
		/// </para>
		/// <example>
		/// String.Format(varString  VarTag.Var)
		/// </example>
		/// </param>
		/// <param name="stream">Stream</param>
		public override void Compiler(Vallera.DalmeRio.Project.IProject project, DataSet resData, Stream stream)
		{
			CompileWriter writer =new CompileWriter (stream );
			// Version of the compiled layout; Uncompiler reads it back and overwrites the version
			// argument it was given.
			writer.Write ( 1000 ); 
			writer.Write (this.FileName );
			writer.Write (this.OutputType);
			writer.Write (this.GroupFormat);
			writer.Write (this.GroupConstent);
			// Writes the compiled variable reference for GroupTag, not the Guid itself; Uncompiler
			// maps it back through the same resData.
			writer.WriteVarID ( this.GroupTag , resData);
		}
		/// <summary>
		/// 還原編譯檔
		/// </summary>
		/// <param name="version">準備還原版本</param>
		/// <param name="resData">DataSet</param>
		/// <param name="stream">Stream</param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader compileReader = new CompileReader( stream );
			
			version=compileReader.ReadInt32(); 
			this.FileName =compileReader.ReadString();
			this.OutputType=compileReader.ReadInt32();
			this.GroupFormat = compileReader.ReadInt32();
			GroupConstent=compileReader.ReadUInt32();
			GroupTag = compileReader.ReadVarID(resData);

		}
		
		/// <summary>
		/// 資料檢查
		/// </summary>
		/// <param name="project">IProject</param>
		/// <param name="outputMessage">ArrayList</param>
		/// <returns>
		/// <para>
		/// (1) True 資料成功
		/// </para>
		/// <para>
		/// (2) False 有錯誤訊息在 OutputMessage
		/// </para>
		/// </returns>
		public override bool DataChecked(Vallera.DalmeRio.Project.IProject project, ArrayList outputMessage)
		{
			bool retVal=true ;
			char[] invalidFileNameChars = { '\\', '/', ':', '*',
				'?', '\"', '<', '>', '|' };
			string resDll = "Vallera.DalmeRio.Project.Functions.ExportAlarmData.";
			string resLanguage= ServiceManager.WorkbenchService.UiLanguage ;
			ResourceManager rm=new ResourceManager (resDll+resLanguage  , this.GetType ().Assembly );
			
			// An empty name gives only Msg0; the character test runs only for a non-empty name.
			if (FileName =="")
			{
				string msgString="["+Caption+"]"+rm.GetString  ("Msg0");
				outputMessage.Add ( msgString );
				retVal=false ;
			}
			else
			{
				for(int i = 0; i < invalidFileNameChars.Length; i++)
				{
					if( FileName .IndexOf (invalidFileNameChars[i])  >= 0)
					{
						string msgString="["+Caption+"]"+rm.GetString  ("Msg1");
						outputMessage.Add ( msgString );
						retVal=false ;
						// One message is enough even if the name holds several invalid characters.
						break;
					}
				}
			}
			// A zero or negative output type is quietly reset to 1 and is not reported as an
			// error.
			if (OutputType<=0)
				OutputType =1;
			
			// Only group format 1 needs a group variable; other formats skip all tag checks.
			if (GroupFormat ==1)
			{
				if (GroupTag ==Guid.Empty )
				{
					string msgString="["+Caption+"]"+rm.GetString  ("Msg2");
					outputMessage.Add ( msgString );
					retVal=false ;
				}
				else
				{
					VariableManager varManager = (VariableManager)project.GetManager("VariableManager");
					Variable var = varManager.GetVariable ( GroupTag );
					if (var==null)
					{
						string msgString="["+Caption+"]"+rm.GetString  ("Msg3");
						outputMessage.Add ( msgString );
						retVal=false ;
					}
					else 
					{
						int varType =var.Type  ;
						//Bool需要另行處理
						if ( varType==((int)DataTypes.Bit ) )		
						{
							string msgString="["+Caption+"]"+String.Format ( rm.GetString  ("Msg4") , ((DataTypes)varType).ToString () );
							outputMessage.Add ( msgString );
							retVal=false ;
						}
					}
				}
			}


			return retVal;
		}
		
		/// <summary>
		/// Enumerate Tag
		/// </summary>
		/// <param name="type">
		/// <para>
		/// (1) Read - Enumerate all read tag variables  
		/// </para>
		/// <para>
		/// (2) Write - Enumerate all write tag variables
		/// </para>
		/// <para>
		/// (3) ReadWrite -  Enumerate all Read tag and write tag variables
		/// </para>
		/// </param>
		/// <param name="output">ArrayList</param>
		public override void EnumerateTag(EnumerateTagType type, ArrayList output)
		{
			base.EnumerateTag (type, output);
			// The group tag is listed for Read and ReadWrite, never for Write, since it is only
			// read.
			if (type!=EnumerateTagType.Write ) 
			{
				output.Add ( this.GroupTag );
			}

		}

        /// <summary>
        /// Search TagIndex item.
        /// </summary>
        public override void Search(SearchArgument e, ResourceManager rm, ArrayList outputList)
        {
            base.Search(e, rm, outputList);
            // Compares against the Guid's default string form, so e.Value must use that same
            // format.
            if (GroupTag.ToString() == e.Value)
                outputList.Add(new SearchResultItem(null, "", "", rm.GetString("19-1")));
        }
	}

}
