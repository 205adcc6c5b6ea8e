using System;
using Vallera.DalmeRio.Service;

namespace Vallera.DalmeRio.Command
{
    /// <summary>
    /// 行動的介面
    /// </summary>
    public interface IAction:ICommand
    {
        /// <summary>
        /// 此Action的持有者
        /// </summary>
        ActionService Owner
        {
            // The ActionService that holds this action.
            get;
        }
        /// <summary>
        /// Actio的Name或ID
        /// </summary>
        string ActionID
        {
            get;
        }
        
        /// <summary>
        /// UI啟動等功能
        /// </summary>
        bool Enabled
        {
            get;
            set;
        }
        
        /// <summary>
        /// UI核選設定
        /// </summary>
        bool Checked
        {
            get;
            set;
        }
        /// <summary>
        /// UI標題
        /// </summary>
        string Caption
        {
            get;
            set;
        }
        /// <summary>
        /// UI群組核選設定
        /// </summary>
        bool RadioCheck
        {
            get;
            set;
        }
        /// <summary>
        /// UI可視設定
        /// </summary>
        bool Visible
        {
            get;
            set;
        }

        /// <summary>
        /// UI的圖示
        /// </summary>
        int ImageIndex
        {
            get;
            set;
        }
        /// <summary>
        /// UI帶出的提示文字
        /// </summary>
        string Hint
        {
            get;
            set;
        }

        /// <summary>
        /// 資料（延伸）UI用
        /// </summary>
        object EditValue
        {
            // An extra value carried for the UI; a change raises EditValueChanged.
            get;
            set;
        }

        /// <summary>
        /// 啟動功能UI改變時
        /// </summary>
        event EventHandler EnableChanged;

        /// <summary>
        /// 標題改變
        /// </summary>
        event EventHandler CaptionChanged;

        /// <summary>
        /// 核選改變時
        /// </summary>
        event EventHandler CheckedChanged;
        /// <summary>
        /// 說明文字改變時
        /// </summary>
        event EventHandler HintChanged;

        /// <summary>
        /// 資料物件改變時
        /// </summary>
        event EventHandler EditValueChanged;

        /// <summary>
        /// 將某個行動連接做關聯
        /// </summary>
        /// <param name="link"></param>
        void AddLink(IActionLink link);
        /// <summary>
        /// 退掉某個行動的關聯
        /// </summary>
        /// <param name="link"></param>
        void RemoveLink(IActionLink link);

        /// <summary>
        /// 全部清除
        /// </summary>
        void ClearAllLinks();

        /// <summary>
        /// 更新狀態
        /// </summary>
        void UpdateState();

        /// <summary>
        /// 取得行動的連結方式
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        IActionLink GetActionLink(object component);
    }
}
