/*
 * Validates each data-sampling entry in a project before compiling. The read tag must be set, must
 * resolve to a variable, and must not be a Bit variable. Each optional tag that is switched on
 * (the extern trigger, overflow notify, clear and stop) must be set, must resolve and must be a
 * Bit variable. Every failure is written to the output pad as an error message. It also adds up
 * the bytes each entry will store and compares the sum with the HMI device's sampling capacity.
 * Checked fills the _vm and _outputPad fields that CheckTag and GetTagNumberOfBytes read, so those
 * helpers work only after Checked has set them.
 */
using System;
using System.Resources;
using Vallera.DalmeRio.Project.F7000;



namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// Summary description for DataSamplingChecked.
	/// </summary>
	public class DataSamplingChecked
	{
		/// <summary>
		/// variable manager object
		/// </summary>
		private VariableManager _vm;
		/// <summary>
		/// output pad
		/// </summary>
		private UI.IOutputPad _outputPad;
		/// <summary>
		/// Construstor
		/// </summary>
		public DataSamplingChecked()
		{
		}

		/// <summary>
		/// CheckTag
		/// </summary>
		/// <param name="index"></param>
		/// <param name="SamplingName"></param>
		/// <param name="ErrorMsg1"></param>
		/// <param name="ErrorMsg2"></param>
		/// <param name="ErrorMsg3"></param>
		/// <param name="IsBitCheck"></param>
		/// <returns></returns>
		private bool CheckTag(System.Guid index,string SamplingName,string ErrorMsg1,string ErrorMsg2,string ErrorMsg3,bool IsBitCheck)
		{
			// Reports at most one error per call and returns false at the first problem. The three
			// templates cover, in order, an unset tag, an ID that matches no variable, and a wrong
			// type. Each is formatted with SamplingName as {0}, and the third also gets the
			// variable's type name as {1}.
			string strMsg = null;
			// An empty Guid here means no tag has been chosen for this role.
			if (index == System.Guid.Empty)
			{
				strMsg = String.Format(ErrorMsg1,SamplingName);
				_outputPad.Message(new ErrorMessage(strMsg));
				return false;
			}

			// A non-empty ID that the variable manager cannot resolve gets the second template
			// rather than the first.
			Variable v = _vm.GetVariable(index);
			if (v == null)
			{
				strMsg = String.Format(ErrorMsg2,SamplingName);
				_outputPad.Message(new ErrorMessage(strMsg));
				return false;
			}
			
			strMsg = null;
			
			// IsBitCheck true requires a Bit variable, which is what the control and notify tags
			// use. False accepts any type except Bit, which is what the read tag uses.
			if(IsBitCheck)
			{
				if(v.Type != (int)DataTypes.Bit)
				{
					strMsg = String.Format(ErrorMsg3,SamplingName,((DalmeRio.DataTypes)v.Type).ToString());				
				}
			}
			else
			{
				if(v.Type == (int)DataTypes.Bit)
				{
					strMsg = String.Format(ErrorMsg3,SamplingName,((DalmeRio.DataTypes)v.Type).ToString());				
				}
			}
					
					
					
			// strMsg is still null only if the type rule held.
			if(strMsg == null)
			{
				return true;
			}
			_outputPad.Message(new ErrorMessage(strMsg));
			return false;

		}
		/// <summary>
		/// GetTagNumberOfBytes
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		private Int32 GetTagNumberOfBytes(Guid id)
		{
			// Turns the variable's type and Length into a byte count. Byte gives Length, Word
			// gives Length*2, and Float or arrays of Float or Long give Length*4. For example, a
			// Word array with Length 10 gives 20 bytes. An unresolved ID or any other type gives
			// 0, so it adds nothing to the total.
			Variable v = _vm.GetVariable(id);
			if(v == null)
				return 0;
			switch(v.Type)
			{
				case (Int32)DataTypes.Byte :
				case (Int32)(DataTypes.Array | DataTypes.Byte) :
				{
					return v.Length;					
				}
				case (Int32)DataTypes.Word :
				case (Int32)(DataTypes.Array | DataTypes.Word) :
				{
					return v.Length * 2;					
				}
				case (Int32)DataTypes.Float :
				case (Int32)(DataTypes.Array | DataTypes.Float) :
				case (Int32)(DataTypes.Array | DataTypes.Long) :				
				{
					return v.Length * 4;					
				}



				default :
					return 0;
				
			}

		}

		/// <summary>
		/// Checked
		/// </summary>
		/// <param name="Project"></param>
		/// <returns></returns>
		public bool Checked(Project.IProject Project)
		{
			
			// These lookups must happen before any CheckTag call, because CheckTag writes through
			// _outputPad.
			Service.WorkbenchService _ws = (Service.WorkbenchService)Service.ServiceManager.GetService("WorkbenchService");
			_outputPad = (UI.IOutputPad)_ws.PadViewManager.FindViewByID("OutputPad");
			Service.PropertyService propService = (Service.PropertyService)Service.ServiceManager.GetService("PropertyService");
			string UiLanguage = Service.ServiceManager.WorkbenchService.UiLanguage;
			// The message templates come from a resource set whose name ends with the UI language,
			// so each UI language needs its own embedded resource.
			ResourceManager rm = new ResourceManager("Vallera.DalmeRio.Project.DataCheck.DataSamplingChecked.Sampling_" + UiLanguage,this.GetType().Assembly);
			DataSamplingManager dataSamplingM = (DataSamplingManager)Project.GetManager("DataSamplingManager");
			// Kept in a field so that CheckTag and GetTagNumberOfBytes can look up variables.
			_vm = (VariableManager)Project.GetManager("VariableManager");
			
			bool passed = true;
			// 計算SamplingData總大小
			int totalSize = 0;
			// oneSize holds the bytes of one record of the current read tag, and totalSize adds
			// oneSize times RecordCount. For example, a Float tag with Length 1 and RecordCount
			// 500 adds 2000 bytes.
			int oneSize = 0;			

			// An error clears passed instead of returning, so every problem in every entry is
			// reported in one run.
			SamplingStructure[] samplings = dataSamplingM.GetSampling();
			for(int i=0;i<samplings.Length;i++)
			{
				SamplingStructure data = samplings[i];
				// Msg0, Msg1 and Msg10 are the read tag's unset, missing and wrong-type templates.
				string err0 = rm.GetString("Msg0");
				string err1 = rm.GetString("Msg1");
				string err2 = rm.GetString("Msg10");
				// 檢查 TAG
				if(!CheckTag(data.ReadTag,data.Name,err0,err1,err2,false))
				{
					passed = false;	
				}
				else
				{
					// 取得數值儲存的大小
					oneSize = GetTagNumberOfBytes(data.ReadTag);
				}


				// 一筆資料 * 筆數 == 總大小
				totalSize += (oneSize * data.RecordCount);
				// 檢查 TAG
				if(data.Mode == (int)DataSamplingModes.Extern)
				{
					// Only Extern-mode sampling has a trigger tag, and it must be a Bit variable.
					err0 = rm.GetString("Msg2");
					err1 = rm.GetString("Msg3");
					err2 = rm.GetString("Msg11");
					if(!CheckTag(data.DetonateTag,data.Name,err0,err1,err2,true))
					{
						passed = false;	
					}
				}
				// 檢查 TAG
				if(data.UseOverflowNotifyFlag)				
				{
					// The overflow, clear and stop tags are checked only when their Use flag is
					// on, each with its own three templates.
					err0 = rm.GetString("Msg4");
					err1 = rm.GetString("Msg5");
					err2 = rm.GetString("Msg12");
					if(!CheckTag(data.OverflowNotifyTag,data.Name,err0,err1,err2,true))
					{
						passed = false;	
					}
				}
				// 檢查 TAG
				if(data.UseClearControlFlag)				
				{
					err0 = rm.GetString("Msg6");
					err1 = rm.GetString("Msg7");
					err2 = rm.GetString("Msg13");
					if(!CheckTag(data.ClearControlTag,data.Name,err0,err1,err2,true))
					{
						passed = false;	
					}
				}
				// 檢查 TAG
				if(data.UseStopControlFlag)				
				{
					err0 = rm.GetString("Msg8");
					err1 = rm.GetString("Msg9");
					err2 = rm.GetString("Msg14");
					if(!CheckTag(data.StopControlTag,data.Name,err0,err1,err2,true))
					{
						passed = false;	
					}
				}
			}
			// 檢查Sampling檔案容量

			Device.HmiDevice hmi = Project.HmiDevice;
			// The device property counts kilobytes, so multiplying by 1024 gives bytes. For
			// example, 64 becomes 65536, and that is compared with totalSize.
			int SamplingDataSize = (int)hmi.GetProperty("SamplingDataSize")*1024;
		
			if(totalSize > SamplingDataSize)
			{
				// This capacity message is fixed English text and is not taken from the language
				// resource set.
				string mesg=string.Format("Sampling Data capacity:{0} bytes, (MAX:{1} bytes)",totalSize,SamplingDataSize);
				_outputPad.Message(new ErrorMessage(mesg));
				passed = false;
			}
			
			return passed;
		}
	}
}
