/*
 * Contract of the surface on which one BaseScreen, exposed as Frame, is edited within a project.
 * It holds the zoom and grid settings, the focused component, the current selection in array and
 * collection form, the active tool and a command history. Callers change state through the
 * settable properties and then repaint with RedrawContent or Refresh. They bracket edits with
 * StartEdit and EndEdit, and report data changes with OnDataChanged.
 */
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Command;

namespace Vallera.DalmeRio.Design
{
    /// <summary>
    /// SRI64 設計階段的界面
    /// </summary>
    public interface IDesignSurface
    {        
        
        CommandHistoryList CommandHistory
        {
            get;
        }

        /// <summary>
        /// 縮放比例
        /// </summary>
        float ZoomValue
        {
            get;
            set;
        }

        /// <summary>
        /// 網格尺寸
        /// </summary>
        Size GridSize
        {
            get;
            set;
        }

        /// <summary>
        /// 取得游標所在的物件
        /// </summary>
        BaseComponent FocusObject
        {
            get;
            set;
        }
        /// <summary>
        /// 取得選取到的物件
        /// </summary>
        BaseComponent[] SelectedComponent
        {
            get;
        }

        /// <summary>
        /// 格線點
        /// </summary>
        bool SnapToGrid
        {
            get;
            set;
        }


        /// <summary>
        /// 顯示格線
        /// </summary>
        bool DisplyGrid
        {
            get;
            set;
        }

        /// <summary>
        /// 狀態定位號碼
        /// </summary>
        int StateIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 工作區容器
        /// </summary>
        BaseScreen Frame
        {
            get;
            set;
        }

        IProject Project
        {
            get;
        }

        /// <summary>
        /// 取得目前Document Cursor所做的選取集合
        /// </summary>
        SelectionCollection Selections
        {
            get;
        }

        /// <summary>
        /// The active design action; it is settable, and ResetTool is the separate call that resets
        /// it.
        /// </summary>
        IDesignAction Tool
        {
            get;set;
        }

        bool HideSelection
        {
            get; set;
        }


        /// <summary>
        /// 是否需要被鎖定（用來區分ActiveX和Svg的特殊的編輯方式用）
        /// </summary>
        bool Locked
        {
            get;
        }

        /// <summary>
        /// 重新作畫一次
        /// </summary>
        /// <param name="refresh">設定true 則立及重新作畫</param>
        void RedrawContent(bool refresh);

        /// <summary>
        /// 清除選取範圍
        /// </summary>
        void ClearSelection();
        void ResetTool();
        void OnDataChanged();
        /// <summary>
        /// StartEdit and EndEdit are meant to be called as a pair around an edit.
        /// </summary>
        void StartEdit();
        void EndEdit();
        void Refresh();
        /// <summary>
        /// Text comes before title; HideHint is the matching call that removes the hint.
        /// </summary>
        void ShowHint(string text, string title);
        void HideHint();
    }
}
