/*
 * Routes design-surface mouse events to a list view part and its two scroll bars. While any
 * handler holds capture, each down, move and up event goes to every captured handler with the
 * surface coordinates unchanged. Otherwise the event goes to the first part whose Contains test
 * hits, checked in the order list view, horizontal bar, vertical bar. Its coordinates are shifted
 * to that part's own origin first. The capture list is the shared state: a scroll bar part adds
 * itself when a drag starts and removes itself when the drag ends.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component.Part;

namespace Vallera.DalmeRio.Component
{
	public class ListViewDesignEditHandler:IDesignEditHandler
	{
		private SF_ScrollBarPart _hScrollBar;
		private SF_ScrollBarPart _vScrollBar;
		private SF_ListViewPart _listView;
		private IDesignSurface _designSurface;
		private Point _savePoint=Point.Empty;
		/// <summary>
		/// Holds the handlers that asked for capture. SetCapture keeps it free of duplicates.
		/// </summary>
		private ArrayList _captureList=new ArrayList();
		private Cursor _cursor=Cursors.Default;
		/// <summary>
		/// Both scroll bars are read once, here, so bars that the list view swaps in later are not
		/// seen by this handler.
		/// </summary>
		public ListViewDesignEditHandler(SF_ListViewPart listView)
		{
			this._listView=listView;
			this._hScrollBar=listView.HScrollBar;
			this._vScrollBar=listView.VScrollBar;
		}

		#region IDesignEditHandler 成员

		public IDesignSurface DesignSurface
		{
			get
			{
				return _designSurface;
			}
			set
			{
				_designSurface=value;
			}
		}

		public Cursor Cursor
		{
			get
			{
				return _cursor;
			}
			set
			{
				_cursor=value;
			}
		}

		/// <summary>
		/// A handler that is already captured is not added again, so it gets each event only once.
		/// </summary>
		public void SetCapture(IMouseCallbackHandler handle)
		{
			if(_captureList.Contains(handle))
				return;
			_captureList.Add(handle);
		}

		/// <summary>
		/// Releasing a handler that is not in the list does nothing.
		/// </summary>
		public void ReleaseCapture(IMouseCallbackHandler handle)
		{
			if(!_captureList.Contains(handle))
				return;
			this._captureList.Remove(handle);
		}

		public void MouseDown(IDesignSurface doc, MouseEventArgs e)
		{
			if(_captureList.Count>0)
			{
				// The list is copied before the loop because a callback may call ReleaseCapture,
				// and changing an ArrayList while it is being enumerated throws
				// InvalidOperationException.
				IMouseCallbackHandler[] handles=(IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));
				foreach(IMouseCallbackHandler handle in handles)
				{
					handle.OnMouseDown(this,e);
				}
			}
			else
			{
				// Where parts overlap, the list view wins. For example, a list view at Left 10,
				// Top 5 receives a click at (30,20) as (20,15).
				if(_listView.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_listView.Left,e.Y-_listView.Top,e.Delta);
					_listView.OnMouseDown(this,e);
					return;
				}
				if(_hScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_hScrollBar.Left,e.Y-_hScrollBar.Top,e.Delta);
					_hScrollBar.OnMouseDown(this,e);
					return;
				}
				if(_vScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_vScrollBar.Left,e.Y-_vScrollBar.Top,e.Delta);
					_vScrollBar.OnMouseDown(this,e);
					return;
				}
			}
		}

		public void MouseMove(IDesignSurface doc, MouseEventArgs e)
		{
			if(_captureList.Count>0)
			{
				IMouseCallbackHandler[] handles=(IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));
				foreach(IMouseCallbackHandler handle in handles)
				{
					handle.OnMouseMove(this,e);
				}
			}
			else
			{
				if(_listView.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_listView.Left,e.Y-_listView.Top,e.Delta);
					_listView.OnMouseMove(this,e);
					return;
				}
				if(_hScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_hScrollBar.Left,e.Y-_hScrollBar.Top,e.Delta);
					_hScrollBar.OnMouseMove(this,e);
					return;
				}
				if(_vScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_vScrollBar.Left,e.Y-_vScrollBar.Top,e.Delta);
					_vScrollBar.OnMouseMove(this,e);
					return;
				}
				// Only a move that no part and no capture handles resets the cursor to the
				// default.
				this._cursor=Cursors.Default;							
			}
		}

		public void MouseUp(IDesignSurface doc, MouseEventArgs e)
		{
			if(_captureList.Count>0)
			{
				IMouseCallbackHandler[] handles=(IMouseCallbackHandler[])_captureList.ToArray(typeof(IMouseCallbackHandler));
				foreach(IMouseCallbackHandler handle in handles)
				{
					handle.OnMouseUp(this,e);
				}
			}
			else
			{
				// An up event outside every part, with nothing captured, is ignored.
				if(_listView.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_listView.Left,e.Y-_listView.Top,e.Delta);
					_listView.OnMouseUp(this,e);
					return;
				}
				if(_hScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_hScrollBar.Left,e.Y-_hScrollBar.Top,e.Delta);
					_hScrollBar.OnMouseUp(this,e);
					return;
				}
				if(_vScrollBar.Contains(e.X,e.Y))
				{
					e=new MouseEventArgs(e.Button,e.Clicks,e.X-_vScrollBar.Left,e.Y-_vScrollBar.Top,e.Delta);
					_vScrollBar.OnMouseUp(this,e);
					return;
				}
			}
		}

		#endregion
	}
}
