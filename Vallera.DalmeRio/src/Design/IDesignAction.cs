using System.Windows.Forms;

namespace Vallera.DalmeRio.Design
{
    /// <summary>
    /// 設計階段操作元件的行動介面
    /// </summary>
    public interface IDesignAction
    {
        /// <summary>
        /// The cursor shown while this tool is active on the surface.
        /// </summary>
        Cursor Cursor
        {
            get;
        }

        /// <summary>
        /// 設計階段初始化
        /// </summary>
        /// <param name="doc"></param>
        void DesignTimeInitial(IDesignSurface doc);
        
        
        /// <summary>
        /// 設計階段去初始
        /// </summary>
        /// <param name="doc"></param>
        void DesignTimeUninitial(IDesignSurface doc);

        /// <summary>
        /// 設計階段繪圖
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="e"></param>
        void Paint(IDesignSurface doc, PaintEventArgs e);
        /// <summary>
        /// Draws at pos on a caller-supplied Graphics instead of through a surface paint event.
        /// </summary>
        void PaintTo(System.Drawing.Point pos, System.Drawing.Graphics g);
        /// <summary>
        /// 設計階段滑鼠按下
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        void MouseClick(IDesignSurface doc);
        /// <summary>
        /// 設計階段滑鼠連按兩下
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        void MouseDoubleClick(IDesignSurface doc);
        /// <summary>
        /// 設計階段滑鼠點擊的同時傳回位置
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的滑鼠事件</param>
        void MouseDown(IDesignSurface doc, MouseEventArgs e);
        /// <summary>
        /// 設計階段滑鼠放開的同時傳回位置
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的滑鼠事件</param>
        void MouseUp(IDesignSurface doc, MouseEventArgs e);
        /// <summary>
        /// 設計階段滑鼠移動的同時傳回位置
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的滑鼠事件</param>
        void MouseMove(IDesignSurface doc, MouseEventArgs e);

        /// <summary>
        /// 設計階段鍵盤按下的同時做事件觸發
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的鍵盤事件</param>
        void KeyDown(IDesignSurface doc, KeyEventArgs e);
        /// <summary>
        /// 設計階段鍵盤按下放開的同時做事件觸發
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的鍵盤事件</param>
        void KeyUp(IDesignSurface doc, KeyEventArgs e);

        /// <summary>
        /// 設計階段鍵盤按下然後放開的同時做事件觸發
        /// </summary>
        /// <param name="doc">傳回來的Document</param>
        /// <param name="e">傳回來的鍵盤事件</param>
        void KeyPress(IDesignSurface doc, KeyPressEventArgs e);
    }
}
