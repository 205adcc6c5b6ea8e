using System.Data;
using System.IO;
using System.Text;
using System.Collections;
using Vallera.DalmeRio;
using Vallera.DalmeRio.UI;
using Vallera.DalmeRio.Device;
using Vallera.DalmeRio.Compiler;

namespace Vallera.DalmeRio.Project.F7000	
{	
	/// <summary>
	/// 巨集執行動作類別
	/// </summary>
	public class MacroRunSAction : ScheduleActionBase
	{
		#region 方法
		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="parent"></param>
		public MacroRunSAction(IScheduler parent) : base (parent,ScheduleActionType.RunMacro)
		{
			// Starts as an empty macro rather than null so BinaryWriter.Write in SaveToStream does
			// not fail on a new action.
			this.fMacroCode = "";
		}

		public string MacroCode 
		{
			get {return this.fMacroCode;}
			set {this.fMacroCode = value;}
		}
		
		/// <summary>
		/// 取出解態行為函數碼
		/// </summary>
		/// <returns>解態行為函數碼</returns>
		public override uint GetActionType()		{	return ActiveCode.ExecMacro;		}

		/// <summary>
		/// 儲存至 Stream 中
		/// </summary>
		/// <param name="s"><see cref="Stream"/>來源</param>
		public override void SaveToStream(Stream s)		
		{
			// The writer is not disposed because that would close the shared stream the base class
			// writes to next.
			BinaryWriter bw = new BinaryWriter(s,Encoding.Unicode);
			// The macro text is written before the base data, and LoadFromStream must read in the
			// same order.
			bw.Write(fMacroCode);
			base.SaveToStream(s);
		}

		/// <summary>
		/// 由 Stream 中載入
		/// </summary>
		/// <param name="s">Stream 來源</param>
		public override void LoadFromStream(Stream s)	
		{
			BinaryReader br = new BinaryReader(s,Encoding.Unicode);
			fMacroCode = br.ReadString();
			base.LoadFromStream(s);		
		}

		public override ISchedulerAction CloneMe(ISchedulerAction ischa,IScheduler parent)
		{
			// The passed-in ischa is ignored and replaced with a new instance, so callers must use
			// the returned value.
			ischa = new MacroRunSAction(parent);
			(ischa as MacroRunSAction).fMacroCode = this.fMacroCode;
			base.CloneMe(ischa,parent);
			return ischa;
		}
		/// <summary>
		/// 檢查 Macro 之原始碼是否合法
		/// </summary>
		/// <param name="outputPad"></param>
		/// <returns></returns>
		public override bool ActionChecked(IProject project,IOutputPad outputPad)
		{			
			MacroManager mm = MacroManager.GetMacroManager;
			System.Collections.ArrayList alist = new System.Collections.ArrayList();
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			// Compiles into a scratch stream only to test validity; the output and the list are
			// discarded.
			bool bl = mm.MacroMacroTranslate(0,this.fMacroCode,alist,ms);			
			if(!bl)
			{
				// The error names the parent scheduler, not this action.
				outputPad.Message(new ErrorMsg("ERMSG_MACRO_CPER" , Parent.Name));
			}
			ms.Close();
			return bl;
		}
		/// <summary>
		/// 編譯
		/// </summary>
		/// <param name="s"></param>
		/// <param name="CompileData"></param>
		public override void ActionCompiler(System.IO.Stream s,System.Data.DataSet CompileData)
		{
			BinaryWriter bw = new BinaryWriter(s);

			//設定 op code
			uint op = 1000;
			
			//設定版本
			uint ver = 0x1;

			//寫下 op code
			bw.Write(op);
			//寫下版本
			bw.Write(ver);

			CompilerHelper.WriterMacroData(this.fMacroCode,bw,CompileData);
		}
		/// <summary>
		/// 反編譯
		/// </summary>
		/// <param name="s"></param>
		/// <param name="CompileData"></param>
		public override void ActionUnCompiler(System.IO.Stream s,System.Data.DataSet CompileData)
		{
			BinaryReader br = new BinaryReader(s);

			//讀入 op code
			br.ReadUInt32();
			//讀入 版本
			uint ver  = br.ReadUInt32();

			this.fMacroCode = UncompilerHelper.ReadMacroData(br,CompileData);
		}
		#endregion
		#region 欄位
		private string fMacroCode;
		#endregion
		/// <summary>
		/// 搜尋Tag
		/// </summary>
		/// <param name="project"></param>
		/// <param name="tag_id"></param>
		/// <param name="outputList"></param>
		public override void SearchTag(IProject project,string tag_id,System.Collections.ArrayList outputList)
		{
			base.SearchTag(project,tag_id,outputList);
		}
	}
}
