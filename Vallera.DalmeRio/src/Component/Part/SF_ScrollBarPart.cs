/*
 * A scroll bar part with a button area at each end and a draggable block between them, drawn by
 * PartPainter. GetBlockRectangle maps Value within MinValue..MaxValue to the block's position, and
 * CalculateValue maps a block position back to a value. A mouse down on the block saves the block
 * and the pointer and captures the mouse through the sender. Each move after that offsets the
 * saved block by the pointer delta, recomputes Value and raises ScrollChanged. A mouse up, or a
 * move without the left button, ends the drag and releases capture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component.Part
{
	/// <summary>
	/// ScrollBar 控件用于绘制可以滚动的滚动条
	/// </summary>
	public class SF_ScrollBarPart : SF_BasePart
	{
		private int _minValue = 0;
		private int _value = 0;
		/// <summary>
		/// 0 lays the bar out along X; any other value lays it out along Y.
		/// </summary>
		private int _scrollStyle = 0;
		/// <summary>
		/// Set from a mouse down on the block until the drag ends; while it is set, further mouse
		/// downs are ignored.
		/// </summary>
		private bool _startDrag = false;
		private int _maxValue = 100;
		public event EventHandler ScrollChanged;  //定义一个时间用于执行滚动时间

		/// <summary>
		/// The block's length as a percentage of the track between the buttons.
		/// </summary>
		private int _dragBarScale=10;
		private int _smallValue = 1;
		/// <summary>
		/// The pixels reserved at each end, so the track is the length minus twice this value.
		/// </summary>
		private int _buttonArea=20;

		#region 容器属性

		public int ScrollStyle
		{
			set{_scrollStyle = value;}
			get{return _scrollStyle;}
		}
		
		/// <summary>
		/// 最大值
		/// </summary>
		public int MaxValue
		{
			// Nothing keeps MinValue at or below MaxValue. A negative range is treated as zero by
			// the geometry methods.
			set{_maxValue = value;}
			get{return _maxValue;}
		}

		/// <summary>
		/// 最小值
		/// </summary>
		public int MinValue
		{
			set{_minValue = value;}
			get{return _minValue;}
		}

		/// <summary>
		/// 滚动条滚动后的值
		/// </summary>
		public int Value
		{
			// The setter does not clamp; only CalculateValue limits its result to the range.
			set{_value = value;}
			get{return _value;}
		}

		public int DragBarScale
		{
            set
            {
                // The value is clamped to 1..100, so 150 becomes 100 and 0 becomes 1.
                _dragBarScale = value;
                if (_dragBarScale > 100)
                {
                    _dragBarScale = 100;
                }
                else if (_dragBarScale < 1)
                {
                    _dragBarScale = 1;
                }
            }
			get{return _dragBarScale;}
		}
		/// <summary>
		/// 按下按钮一次变化的数量
		/// </summary>
		public int SmallValue
		{
			set{_smallValue = value;}
			get{return _smallValue;}
		}

		#endregion
		private Rectangle _saveRect = new Rectangle(0,0,0,0);
		private Point _savePoint = new Point(0,0);


		public SF_ScrollBarPart(BaseComponent owner):base(owner)
		{
		}

		protected override void OnPaint(Graphics g)
		{
			PartPainter.DrawScrollBar(g,new Rectangle(0,0,Width,Height),_scrollStyle,_buttonArea,_dragBarScale,_value,_minValue,_maxValue);	
		}

		/// <summary>
		/// Example: Width 200, button area 20, scale 10, range 0..100, Value 50. The track is 160
		/// and the block width is 16. X is (160-16)*50/100=72, plus 20, giving 92.
		/// </summary>
		public Rectangle GetBlockRectangle()
		{
			Rectangle rect = new Rectangle();
			int delta = _maxValue - _minValue;
			int value = _value - _minValue;
			if (delta<0)
				delta=0;
			if (value<0)
				value=0;

			if(_scrollStyle == 0)
			{
				rect.Width = this._dragBarScale*(Width - _buttonArea*2)/100;
				// The block never gets shorter than 10 px, even when the percentage gives less.
				if (rect.Width<10)
					rect.Width=10;
				rect.Height = Height;
				rect.Y = 0;
				// A zero range puts the block at the start of the track instead of dividing by
				// zero.
				if (delta!=0)
					rect.X = ((Width - _buttonArea*2) - rect.Width)*value/delta;
				else
					rect.X = 0;
				if(rect.X < 0)
					rect.X=0;
				// Shifts the block past the leading button area.
				rect.X += _buttonArea;
			}
			else
			{
				rect.Height = this._dragBarScale*(Height - _buttonArea*2)/100;
				if (rect.Height<10)
					rect.Height=10;

				rect.Width = Width;
				rect.X = 0;
				if (delta!=0)
					rect.Y = ((Height - _buttonArea*2) - rect.Height)*value/delta;
				else
					rect.Y = 0;
				if(rect.Y < 0)
					rect.Y=0;
				rect.Y += _buttonArea;
			}
			return rect;
		}

		/// <summary>
		/// Inverts GetBlockRectangle. With the example above, X 92 becomes 72, and 72*100/144 gives
		/// 50. Integer division truncates, so a value that round-trips may come back one lower.
		/// </summary>
		public int CalculateValue(Rectangle rect)
		{
			int delta = _maxValue - _minValue;
			int value = 0;
			if (delta<0)
				delta=0;
			if (_scrollStyle == 0) 
			{
				rect.X -= _buttonArea;
				int trackLength = Width-_buttonArea*2 - rect.Width;
				// The track length is zero when the block fills the track; 1 is used instead to
				// avoid dividing by zero.
				if (trackLength == 0) 
					trackLength = 1;
				// The result is offset by MinValue, so it matches GetBlockRectangle.
				value = rect.X* delta/trackLength + _minValue;
			}
			else
			{
				rect.Y -= _buttonArea;
				int trackLength = Height-_buttonArea*2 - rect.Height;
				if (trackLength == 0) 
					trackLength=1;
				value = rect.Y *delta /trackLength + _minValue;
			}
			// The result is clamped, so dragging past either end gives MinValue or MaxValue.
			if(value < this._minValue)
				value = _minValue;
			if(value >_maxValue)
				value = _maxValue;
			return value;
		}

		public override void OnMouseDown(object sender,MouseEventArgs e)
		{
			if(_startDrag ||  e.Button!=MouseButtons.Left )
				return;
			Rectangle rect = GetBlockRectangle();
			Point p = new Point(e.X,e.Y);
			if(rect.Contains(p))  //若坐标落入了滑块里面
			{
				_saveRect = rect;
				_savePoint = new Point(e.X,e.Y);
				this._startDrag=true;
				IDesignEditHandler handle=sender as IDesignEditHandler;
				// The sender must be an IDesignEditHandler. Capture makes later events reach this
				// part even after the pointer leaves the bar.
				handle.SetCapture(this);
			}
		}

		public override void OnMouseMove(object sender,MouseEventArgs e)
		{
			if (_startDrag)
			{
				// A move without the left button means the button was released unseen, so the drag
				// ends here.
				if(e.Button!=MouseButtons.Left)
				{
					_startDrag=false;
					IDesignEditHandler handle=sender as IDesignEditHandler;
					handle.ReleaseCapture(this);
					return;
				}
				int delta=0;
				if (ScrollStyle == 0)
				{
					// The delta is measured from the point saved at mouse down and applied to the
					// saved block, so Value follows the total movement rather than summing steps.
					delta = e.X - _savePoint.X;
					Rectangle rect = this._saveRect;
					rect.X+= delta;
					this.Value = this.CalculateValue(rect);
				}
				else
				{
					delta = e.Y - _savePoint.Y;
					Rectangle rect = this._saveRect;
					rect.Y+=delta;
					this.Value = CalculateValue(rect);
				}
				// The event fires on every drag move, even when Value did not change.
				if (ScrollChanged != null) 
				{
					ScrollChanged(this,EventArgs.Empty);
				}
			}
			else
			{
				IDesignEditHandler handle=sender as IDesignEditHandler;
				handle.Cursor=Cursors.Default;
			}
		}

		public override void OnMouseUp(object sender,MouseEventArgs e)
		{	
			IDesignEditHandler handle=sender as IDesignEditHandler;
			// Any mouse up ends a drag, whichever button is released.
			if(_startDrag)
			{
				this._startDrag=false;	
				handle.ReleaseCapture(this);
			}
		}
	}
}
