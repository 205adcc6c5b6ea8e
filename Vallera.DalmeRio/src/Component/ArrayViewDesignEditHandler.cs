/*
 * Sends design-surface mouse events to one array view part. While any handlers have taken capture
 * through SetCapture, every down, move and up event goes to each of them with unchanged
 * coordinates, and the part receives nothing. With no capture, an event reaches the part only when
 * the point lies inside it, and its coordinates are first made relative to the part's top-left
 * corner. Cursor stores the cursor to show, and it is reset to the default when the mouse moves
 * outside the part.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Component.Part;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// ArrayViewDesignEditHandler 的摘要说明。
	/// </summary>
	public class ArrayViewDesignEditHandler:IDesignEditHandler
	{
        private IDesignSurface _designSurface;
        private SF_ArrayViewPart _listView;
        private Cursor _cursor = Cursors.Default;

        private System.Drawing.Point _savePoint = System.Drawing.Point.Empty;

		/// <summary>
		/// Handlers that currently hold the mouse. SetCapture never adds the same handler twice.
		/// </summary>
		private ArrayList _captureList = new ArrayList();

        public ArrayViewDesignEditHandler(SF_ArrayViewPart arrayView)
        {

            _listView = arrayView;
        }

        #region 控件的处理过程
        /// <summary>
        /// Releasing a handler that does not hold capture does nothing.
        /// </summary>
        public void ReleaseCapture(IMouseCallbackHandler handle)
        {
            if(_captureList.Contains(handle))
            {
                _captureList.Remove(handle);
            }
        }

        public void MouseDown(IDesignSurface doc, MouseEventArgs e)
        {
			if(_captureList.Count > 0)
			{
                // The list is copied to an array so that a handler can call ReleaseCapture during
                // the loop without changing the list being walked.
                IMouseCallbackHandler[] caps = (IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));

                foreach(IMouseCallbackHandler handle in caps)
				{
					handle.OnMouseDown(this, e); 
				}
				return;
			}
            if (_listView.Contains(e.X, e.Y))//包含点与组件关系处理
            {
                // For example, with Left 100 and Top 50, a click at (130, 70) reaches the part as
                // (30, 20).
                e = new MouseEventArgs(e.Button, e.Clicks, e.X - _listView.Left, e.Y - _listView.Top, e.Delta);
                _listView.OnMouseDown(this, e);
            }

        }

        public void MouseMove(IDesignSurface doc, MouseEventArgs e)
        {
			if(_captureList.Count > 0)
			{
                IMouseCallbackHandler[] caps = (IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));

                foreach(IMouseCallbackHandler handle in caps)
				{
					handle.OnMouseMove(this, e); 
				}
				return;
			}

            if (_listView.Contains(e.X,e.Y))
            {
                e = new MouseEventArgs(e.Button, e.Clicks, e.X - _listView.Left, e.Y - _listView.Top, e.Delta);
                _listView.OnMouseMove(this, e);
            }
            else
            {
                // Moving outside the part resets the cursor. Inside the part, the part's own
                // handler decides the cursor.
                _cursor = Cursors.Default;
            }
            

        }

        public void MouseUp(IDesignSurface doc, MouseEventArgs e)
        {
			if(_captureList.Count > 0)
			{
                IMouseCallbackHandler[] caps = (IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));

                foreach(IMouseCallbackHandler handle in caps)
				{
					handle.OnMouseUp(this, e); 
				}
				return;
			}

            if (_listView.Contains(e.X, e.Y))
            {
                e = new MouseEventArgs(e.Button, e.Clicks, e.X - _listView.Left, e.Y - _listView.Top, e.Delta);
                _listView.OnMouseUp(this, e);
            }


        }

        public Cursor Cursor
        {
            get { return _cursor; }
            set { _cursor = value; }
        }


        /// <summary>
        /// Capture lasts until a matching ReleaseCapture call. Until then, the part receives no
        /// mouse events.
        /// </summary>
        public void SetCapture(IMouseCallbackHandler handle)
        {
            if (!_captureList.Contains(handle))
            {
                _captureList.Add(handle);
            }
        }


        /// <summary>
        /// This is not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public IDesignSurface DesignSurface
        {
            get
            {
                return _designSurface;
            }
            set
            {
                _designSurface = value;
            }
        }
        #endregion

    }
}
