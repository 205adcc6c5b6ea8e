/*
 * Carries what a component needs to draw itself: the Graphics canvas, grid size and visibility,
 * clip rectangle, draw mode and owning project. Every value is fixed by the constructor and
 * exposed only through read-only properties.
 */
using Vallera.DalmeRio.Project;
using System.Drawing;

namespace Vallera.DalmeRio.Component
{
    /// <summary>
    /// 繪圖時引數
    /// </summary>
    public class DrawingEventArgs
    {
        /// <summary>
        /// 取得物件之Graphics,繪圖之畫布。
        /// </summary>
        public Graphics Graphics { get { return _g; } }
        /// <summary>
        /// 暨是網格的寬度
        /// </summary>
        public Size GridSize { get { return _gridSize; } }
        /// <summary>
        /// 是否繪出網格
        /// </summary>
        public bool DrawGrid { get { return _drawGrid; } }
        /// <summary>
        /// 取得合法的範圍
        /// </summary>
        public Rectangle Clip { get { return _clip; } }

        public DrawMode DrawMode { get { return _drawMode; } }

        public IProject Project { get { return _project; } }

        /// <summary>
        /// Each argument is stored exactly as given with no checks, so a null Graphics or project
        /// reaches whatever reads these properties.
        /// </summary>
        public DrawingEventArgs(Graphics g, Size gridSize, bool drawGrid, Rectangle clip, DrawMode drawMode, IProject project)
        {
            _g = g;
            _gridSize = gridSize;
            _drawGrid = drawGrid;
            _clip = clip;
            _drawMode = drawMode;
            _project = project;

        }


        #region 宣告私有變數
        private Graphics _g;
        private Size _gridSize;
        private bool _drawGrid;
        /// <summary>
        /// This Rectangle.Empty default is always replaced by the constructor's clip argument.
        /// </summary>
        private Rectangle _clip = Rectangle.Empty;
        private DrawMode _drawMode;
        private IProject _project = null;
        #endregion

    }
}
