using System;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component.Buttons
{
	/// <summary>
	/// 匯出取樣功能
	/// </summary>
	public class FunExportDataSampling : AbstractFunction
	{		
		/// <summary>
		/// 輸出窗口的引用
		/// </summary>
		private IOutputPad _outputPad;
		private ResourceManager _RM;	
		/// <summary>
		/// 功能代碼
		/// </summary>
		public override Functions FunctionCode
		{
			get
			{
				return Functions.ExportDataSampling;
			}
		}
		public string FileName = "Sampling.csv";
		/// <summary>
		/// 功能參數
		/// </summary>
		public System.Guid SamplingID = Guid.Empty;
		
		/// <summary>
		/// 構造函數
		/// </summary>
		/// <param name="source">擁有該功能的按鈕物件</param>
		public FunExportDataSampling(SF_FunctionButton source)
			: base(source)
		{
		}

		/// <summary>
		/// 功能屬性面板
		/// </summary>
		/// <returns>功能屬性面板控制項</returns>
		public override Control GetPropertyPanel()
		{
			ExportDataSamplingPanel panel = new ExportDataSamplingPanel();
			panel.Project = Button.DesignerHost.Project;
			panel.PropFunction = this;
			panel.RedrawAllContent();
			panel.UpdateData();
			return panel;
		}
		/// <summary>
		/// 儲存
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public override void OnSaveToStream(PersistentWriter writer, PersistentArgs args) 
		{
			// Version tag written first; OnLoadFromStream reads it back but does not branch on it,
			// so the field order below must match the reads there exactly.
			writer.Write(2000);	//version
			writer.Write(ActionFlag);			
			writer.Write(FileName);				
			writer.Write(SamplingID);
		}
		/// <summary>
		/// 讀取
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public override void OnLoadFromStream(PersistentReader reader, PersistentArgs args) 
		{
			// Read and discarded; every stream is parsed with the same field order regardless of
			// the stored version.
			int version = reader.ReadInt32();	//version
			ActionFlag = reader.ReadBoolean();
			FileName = reader.ReadString();			
			SamplingID = reader.ReadGuid();			
		}
		
		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="c"></param>
		public override void Compiler(BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
		{
			base.Compiler(c, resData, stream);

			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
			// Flag is widened to a 32-bit int here and read back with ReadInt32 in Uncompiler.
			writer.Write(Convert.ToInt32(ActionFlag));			
			//write sampling index
			DataTable dt = resData.Tables["SamplingTable"];
			// The sampling is stored by Guid at design time but compiled as its table Index; if no
			// row matches, rows[0] throws, so DataChecked should have confirmed the sampling exists
			// first.
			DataRow[] rows = dt.Select("Guid='"+this.SamplingID.ToString()+"'");
			writer.Write((int)rows[0]["Index"]);				
			
			// File name goes last; Uncompiler reads the index before the name, so these two must
			// stay in this order.
			StringProcess.WriteString(writer, this.FileName);
		}

		/// <summary>
		/// 反編譯
		/// </summary>
		/// <param name="c"></param>
		public override void Uncompiler(int version, BaseComponent c, System.Data.DataSet resData, System.IO.Stream stream)
		{
			base.Uncompiler(version, c, resData, stream);

			System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
			ActionFlag = Convert.ToBoolean(reader.ReadInt32());			
			int i = reader.ReadInt32();
			
			DataTable dt = resData.Tables["SamplingTable"];
			// Reverse of Compiler: maps the compiled Index back to the Guid column. An index
			// missing from the table makes rows[0] throw.
			DataRow[] rows = dt.Select("Index='"+i.ToString()+"'");
			this.SamplingID = new System.Guid((string)rows[0]["Guid"]);
			this.FileName = StringProcess.ReadString(reader);	
		}

		public override bool DataChecked(IProject project)
		{
			// Characters Windows forbids in file names; any one of them fails the check.
			char[] errs = {'\\','/',':','*','?','"','<','>','|'};//ms windows inhibition filename
			IPropertyService _propertyService = (IPropertyService)ServiceManager.GetService("PropertyService");
			string baseResource = "Vallera.DalmeRio.Component.SF_FunctionButton.Resource.Checked_" 
			+ ServiceManager.WorkbenchService.UiLanguage;
			this._RM = new ResourceManager(baseResource,this.GetType().Assembly);

			Vallera.DalmeRio.Service.WorkbenchService wbser = (Vallera.DalmeRio.Service.WorkbenchService)Vallera.DalmeRio.Service.ServiceManager.GetService("WorkbenchService");					
			this._outputPad = (IOutputPad)wbser.PadViewManager.FindViewByID("OutputPad");	
			//Check
			if("" == this.FileName)
			{																		
				string msg = string.Format(this._RM.GetString("Msg16"),this.Button.Name);				
				this._outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));	
				return false;
			}
			foreach(char e in errs)	//check legalled file name
			{
				if(this.FileName.IndexOf(e)>=0)
				{ 
					string msg = string.Format(this._RM.GetString("Msg17"),this.Button.Name);				
					this._outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));	
					return false;
				}
			}
			DataSamplingManager dsm = (DataSamplingManager)project.GetManager("DataSamplingManager");		
			
			// A sampling that was deleted or never chosen (Guid.Empty) yields null and blocks
			// compilation.
			if(null == dsm.GetSampling(this.SamplingID))
			{				
				string msg = string.Format(this._RM.GetString("Msg24"),this.Button.Name);				
				this._outputPad.Message(new Vallera.DalmeRio.ComponentErrorMessage(msg, project, this.Button.GetScreen(), this.Button));	
				return false;
			}
			return true;
		}
	}
}
