using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Resources;

using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Functions
{
	/// <summary>
	/// Login screen function. It has no settings of its own, so only version numbers go into the
	/// saved and compiled data.
	/// </summary>
	public class LoginFunction : FunctionBase
	{

		#region 建構及解構
		/// <summary>
		/// 建構式
		/// </summary>
		public LoginFunction()
		{
		}
		#endregion

		/// <summary>
		/// 設定或取得ID
		/// </summary>
		public override int ID
		{
			// Compiled streams and the function builder identify this class by 17.
			get{ return 17; }
		}
		
		/// <summary>
		/// 複製
		/// </summary>
		/// <returns></returns>
		public override FunctionBase Clone()
		{
			LoginFunction o = new LoginFunction();
			this.AssignTo(o);
			return o;
		}
		
		/// <summary>
		/// 儲存至串流中
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public override void SaveToStream(PersistentWriter writer,PersistentArgs args)
		{
			// Only the version is written. The loader reads it to tell whether an older trailing
			// boolean is present.
			writer.Write(DfnFunction.Project_Infinity); //版本
		}

		/// <summary>
		/// 從串流中載入
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public override void LoadFromStream(PersistentReader reader,PersistentArgs args)
		{
			int ver = reader.ReadInt32();
			// Streams older than 3000 carry one boolean that is now skipped, which keeps the
			// stream aligned for whatever is read next.
			if (ver<DfnFunction.Project_Infinity)
			{
				reader.ReadBoolean();
			}
		}

		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="resData"></param>
		public override void Compiler(Project.IProject project,DataSet resData,Stream stream)
		{
			CompileWriter cw = new CompileWriter(stream);
			
			// The compiled record is just this version number, and Uncompiler reads exactly one
			// Int32 to match.
			cw.Write(1000);		//version
		}
		
		/// <summary>
		/// 解碼
		/// </summary>
		/// <param name="version"></param>
		/// <param name="resData"></param>
		/// <param name="stream"></param>
		public override void Uncompiler(int version, DataSet resData, Stream stream)
		{
			CompileReader cr = new CompileReader(stream);
			
			version = cr.ReadInt32();
		}
		
		/// <summary>
		/// 檢測
		/// </summary>
		/// <param name="outputMessage"></param>
		/// <returns></returns>
		public override bool DataChecked(Project.IProject project,ArrayList outputMessage)
		{
			bool result = true;
			// With no settings there is nothing to validate, so the check always passes.
			return result;
		}
	}
}
