/*
 * Carries everything a handler needs to custom-draw one grid cell: the graphics surface, the
 * cell's column and row, its rectangle, and whether it is a fixed cell or has focus. All values
 * are set once in the constructor and exposed only through read-only properties.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.Component.Part
{
    public class CustomCellDrawEventArgs : EventArgs
    {
        private Rectangle _rect;
        private int _colIndex;
        private int _rowIndex;
        private bool _isFixed;
        private bool _isFocused;
        private Graphics _graphics;

        public Rectangle DrawRectangle
        {
            get { return _rect; }
        }
        public int ColIndex
        {
            get { return _colIndex; }
        }
        public int RowIndex
        {
            get { return _rowIndex; }           
        }
        public bool IsFixed
        {
            get { return _isFixed;}            
        }
        public bool IsFocused
        {
            get { return _isFocused; }
        }
        public Graphics Graphics
        {
            get { return _graphics; }
        }

        /// <summary>
        /// Column comes before row in the parameter list, so callers must pass them in that order.
        /// </summary>
        public CustomCellDrawEventArgs(Graphics g, int colIndex, int rowIndex, Rectangle rect,
            bool isFixed, bool isFocused)
        {
            _graphics = g;
            _rect = rect;
            _colIndex = colIndex;
            _rowIndex = rowIndex;
            _isFixed = isFixed;
            _isFocused = isFocused;
        }
    } 
}
