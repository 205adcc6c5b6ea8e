/*
 * Records a screen's page-number change as an undoable command. The constructor captures the
 * screen's current PageCode as the old value. Execute asks the screen's ScreenManager to move from
 * the old code to the new one, and Unexecuted asks it to move back. Dispose clears the screen
 * reference, so Execute and Unexecuted must be called before it.
 */
using System;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Command {
	/// <summary>
	/// 畫面切換命令
	/// <remarks>控制畫面元件之間互動</remarks>
	/// 創建:<code>2005/07/05</code>
	/// 修改:<code>2005/07/19</code>
	/// <code>
	///			1.Unexecuted改為呼叫畫面管理FollowPageChanged。
	///			2.繼承IDispose 介面，實作Dispose方法釋放記憶體資源。
	/// </code>
	/// </summary>
	public class Cmd_PageChange : ICommandEx , IDisposable {
		#region 變數宣告
		/// <summary>欲變更屬性的畫面元件</summary>
		private BaseScreen _component;		
		/// <summary>新的畫面編號</summary>
		private int _newCode;				
		/// <summary>舊的畫面編號</summary>
		private int _oldCode;				
		#endregion

        #region public ICommandEx Members
        /// <summary>建構子</summary>
		public Cmd_PageChange(BaseScreen c,int newCode){
			_component = c;
			_newCode   = newCode;
			// Read at construction rather than in Execute, so undo returns to the page that was
			// current when the command was built.
			_oldCode   = c.PageCode;
		}

		/// <summary>執行畫面轉換</summary>
		public void Execute() {
			_component.ScreenManager.ChangePageCode(_oldCode,_newCode);
		}

		/// <summary>返回上一個畫面</summary>
		public void Unexecuted() {
			_component.ScreenManager.ChangePageCode(_newCode,_oldCode);
		}

		/// <summary>返回對應的說明文字</summary>
		public string explain() {
			return "改變頁碼屬性";
		}

        /// <summary>Dispose</summary>
        public virtual void Dispose() {
            this._component = null;
        }
        #endregion
    }
}
