using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Resources;

using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// 空元件
	/// </summary>
	public class EmptyFunction : FunctionBase	
	{
		
		#region 建構及解構
		/// <summary>
		/// 建構式
		/// </summary>
		public EmptyFunction()
		{
		}
		#endregion
		
		/// <summary>
		/// 設定或取得ID
		/// </summary>
		public override int ID
		{
			// ID 0 marks a placeholder with no behaviour.
			get{return 0;}
		}
		
		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public override FunctionBase Clone()
		{
			// No state is copied because this class holds none.
			return new EmptyFunction();
		}
		
		#region 編譯
		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="resData"></param>
		public override void Compiler(Project.IProject project,DataSet resData,Stream stream)
		{
			
		}

		/// <summary>
		/// 檢測
		/// </summary>
		/// <param name="outputMessage"></param>
		/// <returns></returns>
		public override bool DataChecked(Project.IProject project,ArrayList outputMessage)
		{
			// A placeholder can never fail the check.
			return true;
		}

		/// <summary>
		/// 儲存至串流中
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public override void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
		}
		
		/// <summary>
		/// 從串流中載入
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public override void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
		}
		
		/// <summary>
		/// 解碼
		/// </summary>
		/// <param name="version"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
		}
		
		/// <summary>
		/// 解碼專案後關聯設定
		/// </summary>
		/// <param name="project"></param>
		public override void UncompilerInitialCorelation(IProject project)
		{
		}
		#endregion
		
	}
}
