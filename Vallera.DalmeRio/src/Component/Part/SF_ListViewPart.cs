/*
 * Draws a grid of cells and lets the user resize its columns by dragging their right edges. Column
 * widths and row heights are kept as ints in two ArrayLists. Drawing and hit testing both find
 * cells by adding these sizes from an origin moved by the scroll values in ContentView_X and
 * ContentView_Y. OnPaint fills the background, then paints the header rows, then paints the
 * content rows under a clip that leaves the header band alone. Every cell can also be drawn by
 * CustomCellDraw, with the clip limited to that cell. Mouse down near a column edge starts a drag,
 * mouse move sets the width, and mouse up ends the drag and redraws.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Drawing2D;

using Vallera.DalmeRio.Design ;

namespace Vallera.DalmeRio.Component.Part
{
	/// <summary>
	/// SF_ListViewPart 的摘要描述。
	/// </summary>
	public class SF_ListViewPart:SF_BasePart
	{
		private System.Drawing.Color _fixedBackColor = Color.Black;
		private System.Drawing.Color _fixedForeColor = Color.White;
		private System.Drawing.Color _contentBackColor = Color.Black;
		private System.Drawing.Color _backColor = Color.Black;
		private System.Drawing.Color _lineColor = Color.White;
        
		/// <summary>
		/// Each entry is a column width in pixels, and its index is the column number passed to
		/// CustomCellDraw; every reader casts entries with (int).
		/// </summary>
		private System.Collections.ArrayList _columns = new ArrayList();
		/// <summary>
		/// Row heights in pixels; the first _fixedRowCount entries are the header rows drawn by
		/// DrawHeadRow, and the rest are content rows.
		/// </summary>
		private System.Collections.ArrayList _rows = new ArrayList();
		
		private bool _showHoriLine = true;
		private bool _showVertLine = true;

		private SF_ScrollBarPart _hScroll = null;
		private SF_ScrollBarPart _vScroll = null;

        private int _fixedColumnCount = 0;
		/// <summary>
		/// By default there are no fixed columns and one header row.
		/// </summary>
		private int _fixedRowCount = 1;

		public delegate void ColumnsWidthChangeEventHandler(object sender, int colIndex);
		public delegate void CustomCellDrawEventHandler(object sender, CustomCellDrawEventArgs e);

		public event CustomCellDrawEventHandler CustomCellDraw;
		public event ColumnsWidthChangeEventHandler ColumnsWidthChange;

		/// <summary>
		/// Drag state: the width and mouse point saved at mouse down let each move compute the
		/// width from the start of the drag rather than adding up small steps.
		/// </summary>
		private bool _startDrag = false;
		private int _dragColIndex = -1;
		private int _saveWidth = 0;
		private Point _savePoint = new Point(0,0);
		//Functions...
		public SF_ListViewPart(BaseComponent owner):base(owner)
		{
			
		}
		/// <summary>
		/// Draws a raised bevel inside rect: a light grey outer line on the top and left, two white
		/// lines inside it, two dark lines on the bottom and right, and a light grey line on the
		/// innermost bottom and right edge.
		/// </summary>
		private void DrawHeadBlock(Graphics g , Rectangle rect)
		{
			Pen ptLeftTop = new Pen(Color.FromArgb(0xFF, 0xFF, 0xFF), 1);
			Pen ptRightBottom = new Pen(Color.FromArgb(0x40, 0x40 , 0x40), 1);
			Pen ptLineColor = new Pen(Color.FromArgb(0xCC, 0xCC, 0xCC), 1);

			g.DrawLine(ptLineColor, rect.X , rect.Bottom - 1 , rect.X , rect.Y);
			g.DrawLine(ptLineColor, rect.X , rect.Y , rect.Right - 1 , rect.Y);

			g.DrawLine(ptLeftTop , rect.X + 1 , rect.Bottom - 1 , rect.X + 1 , rect.Y + 1);
			g.DrawLine(ptLeftTop , rect.X + 1 , rect.Y + 1 , rect.Right - 1 , rect.Y + 1);
			g.DrawLine(ptLeftTop , rect.X + 2 , rect.Bottom - 2 , rect.X + 2 , rect.Y + 2);
			g.DrawLine(ptLeftTop , rect.X + 2 , rect.Y + 2 , rect.Right - 2 , rect.Y + 2);

			g.DrawLine(ptRightBottom , rect.X + 1 , rect.Bottom - 1 , rect.Right , rect.Bottom - 1);
			g.DrawLine(ptRightBottom , rect.Right - 1, rect.Bottom - 1 , rect.Right - 1 , rect.Y + 1);
			g.DrawLine(ptRightBottom , rect.X + 2 , rect.Bottom - 2 , rect.Right - 2 , rect.Bottom - 2);
			g.DrawLine(ptRightBottom , rect.Right - 2, rect.Bottom - 2 , rect.Right - 2 , rect.Y + 2);

			g.DrawLine(ptLineColor, rect.X + 3 , rect.Bottom - 3 , rect.Right - 3 , rect.Bottom - 3);
			g.DrawLine(ptLineColor, rect.Right - 3, rect.Bottom - 3 , rect.Right - 3 , rect.Y + 3);


			ptLeftTop.Dispose();
			ptRightBottom.Dispose();
			ptLineColor.Dispose();
		}

		/// <summary>
		/// Draws the header rows across all columns. Cells start at -ContentView_X, so headers
		/// scroll sideways with the content, but rect.Y starts at 0, so they never scroll
		/// vertically. For example, with widths 50 and 60 and a scroll value of 30, the cells start
		/// at X = -30 and X = 20.
		/// </summary>
		private void DrawHeadRow(Graphics g)
		{
			Rectangle rect = new Rectangle(0,0,0,0);
			int view_x = ContentView_X;
			int cur_y = 0;
			if(_rows.Count == 0)
				return;

			Pen ptFixedLine = new Pen(_lineColor, 1);
			Brush brFixed = new SolidBrush(_fixedBackColor);
			
			// Headers are drawn whenever all fixed rows exist; a grid holding only
			// fixed rows still shows its header.
			if (_fixedRowCount <= _rows.Count)
			{
				for(int i = 0 ; i < _fixedRowCount; i++)
				{
					rect.Height = (int)_rows[i];
					rect.X = - view_x;
					// Stops once a cell would start at or past the right edge of the part.
					for(int j = 0; (j < _columns.Count) && (rect.X < this.Width); j++)
					{
						rect.Width = (int)_columns[j];
						// Skips cells that lie fully to the left of the view.
						if ((rect.X + rect.Width) > 0)
						{
							g.FillRectangle(brFixed , rect);
                            if (CustomCellDraw != null)
                            {
                                // The clip is saved and then restored with Replace, so the handler
                                // can only draw inside this cell and cannot change the clip for
                                // later cells.
                                Region savedClip = g.Clip;

                                g.SetClip(rect, CombineMode.Intersect);
                                CustomCellDrawEventArgs args = new CustomCellDrawEventArgs(g, j, i, rect, true, false);
                                CustomCellDraw(this, args);

                                g.SetClip(savedClip, CombineMode.Replace);
                            }

							// The bevel is drawn after the handler, so custom drawing never covers
							// it.
							DrawHeadBlock(g , rect);
						}

						rect.X += rect.Width;
					}
					// Closes the row with a vertical line at the right end of the last column
					// drawn.
					g.DrawLine(ptFixedLine , rect.X, rect.Y , rect.X , rect.Bottom - 1);
					rect.Y += rect.Height;
					cur_y += rect.Height;
				}
			}
		
			ptFixedLine.Dispose();
			brFixed.Dispose();

		}

		/// <summary>
		/// Draws the rows after the header rows. They are shifted by both scroll values and clipped
		/// to the area below the header band. Fixed columns get header styling, and the other cells
		/// get the content fill and grid lines.
		/// </summary>
		private void DrawContent(Graphics g)
		{
			Rectangle rect = new Rectangle(0,0,0,0);
			int view_x = ContentView_X;
			int view_y = ContentView_Y;
			int fixed_height = 0;
		
			if(_rows.Count == 0)
				return;

			Pen ptLine = new Pen(_lineColor, 1);
			Pen ptLineColor = new Pen(Color.FromArgb(0xCC, 0xCC, 0xCC), 1);
			Brush brContent,brFixed;

			Region saveClip = g.Clip;
			
			brContent = new SolidBrush(_contentBackColor);
			brFixed = new SolidBrush(_fixedBackColor);

			fixed_height = 0;
			// Requires FixedRowCount <= RowCount, because _rows[k] throws
			// ArgumentOutOfRangeException for any index past the end.
			for (int k = 0; k < _fixedRowCount; k++)
			{
				fixed_height += (int)_rows[k];
			}
			// Intersecting the clip keeps rows that are scrolled upward from painting over the
			// header band.
			g.SetClip(new Rectangle(0 ,fixed_height ,this.Width ,this.Height - fixed_height) , CombineMode.Intersect);
			
			// Example: with a header height of 20 and a vertical scroll value of 45, the first
			// content row starts at Y = -25.
			rect.Y = fixed_height - view_y;
			for(int i=_fixedRowCount; (i < _rows.Count) && (rect.Y < this.Height); i++)
			{
				bool isLastRow = (i == _rows.Count - 1);
				// A row that ends above the header band is not drawn, but rect.Y still moves past
				// it at the bottom of the loop.
				if ((rect.Y + (int)_rows[i]) > fixed_height)
				{
					rect.X = - view_x;
					rect.Height = (int)_rows[i];
					for(int j=0; (j < _columns.Count) && (rect.X < this.Width); j++)
					{
						rect.Width = (int)_columns[j];
						if ((rect.X + rect.Width) > 0)
						{

							// The leftmost FixedColumnCount columns look like header cells, but
							// they still move sideways with rect.X.
							if (j < _fixedColumnCount)
							{
								g.FillRectangle (brFixed , rect);
                                if (CustomCellDraw != null)
                                {
                                    Region savedClip = g.Clip;
                                    g.SetClip(rect, CombineMode.Intersect);
                                    CustomCellDrawEventArgs args = new CustomCellDrawEventArgs(g, j, i, rect, true, false);
                                    CustomCellDraw(this, args);
                                    g.SetClip(savedClip, CombineMode.Replace);
                                }

								DrawHeadBlock (g , rect);
							}
							else
							{
								g.FillRectangle (brContent , rect.X , rect.Y , rect.Width , rect.Height);
                                if (CustomCellDraw != null)
                                {
                                    Region savedClip = g.Clip;
                                    
                                    g.SetClip(rect, CombineMode.Intersect);
                                    CustomCellDrawEventArgs args = new CustomCellDrawEventArgs(g, j, i, rect, false, false);
                                    CustomCellDraw(this, args);

                                    g.SetClip(savedClip, CombineMode.Replace);
                                }
								if (_showVertLine)
								{
									g.DrawLine(ptLine , rect.X , rect.Y , rect.X , rect.Bottom - 1);
								}
								
								// The bottom line is always drawn on the last row, even when
								// horizontal lines are off, so the grid is closed.
								if (_showHoriLine || isLastRow)
								{
									g.DrawLine(ptLine , rect.X , rect.Bottom - 1 , rect.Right - 1 , rect.Bottom - 1);
								}
							}
						}
						rect.X += rect.Width;
					}
					g.DrawLine(ptLine , rect.X , rect.Y , rect.X , rect.Bottom - 1);
				}
				rect.Y += (int)_rows[i];						

			}
		
			ptLine.Dispose();
			ptLineColor.Dispose();
			brContent.Dispose();
			brFixed.Dispose();

			// Puts back the clip that was in place before this method narrowed it.
			g.SetClip(saveClip , CombineMode.Replace);
		}


		/// <summary>
		/// The order matters: background first, then header rows, then content. Content keeps to
		/// its own clip and never overwrites the header band.
		/// </summary>
		protected override void OnPaint(Graphics g)
		{
			Brush br = new SolidBrush(this.BackColor);
			g.FillRectangle(br , 0 , 0 ,this.Width , this.Height);
			br.Dispose();

			DrawHeadRow(g);
			DrawContent(g);
		}

		/// <summary>
		/// Adds up all column widths; returns 0 when there are no columns.
		/// </summary>
		public int GetTotalColumnWidth()
		{
			int total = 0;
			foreach(int w in _columns)
			{
				total += w;
			}
			return total;
		}

		public int GetTotalRowHeight()
		{
			int total = 0;
			foreach(int h in _rows)
			{
				total += h;
			}
			return total;
		}

		/// <summary>
		/// Returns the index that ArrayList.Add gave the new column.
		/// </summary>
		public int AddColumn(int width)
		{
			return _columns.Add(width);
		}

		public void SetColumnWidth(int index , int width)
		{
			// The event is raised only when the width really changes. An index out of range throws
			// before anything is changed.
			if ((int) _columns[index] != width)
			{
				_columns[index] = width;
				if (ColumnsWidthChange != null)
				{
					ColumnsWidthChange(this, index);
				}
			}
		}

		public void RemoveColumn(int index)
		{
			_columns.RemoveAt(index);
		}

		public void ClearColumn()
		{
			_columns.Clear();
		}

		public int GetColumnWidth(int index)
		{
			return (int)_columns[index];
		}

		public int AddRow(int height)
		{
			return _rows.Add(height);
		}

		/// <summary>
		/// Unlike SetColumnWidth, this raises no event and triggers no redraw.
		/// </summary>
		public void SetRowHeight(int index , int height)
		{
			_rows[index] = height;
		}

		public void RemoveRow(int index)
		{
			_rows.RemoveAt(index);
		}

		public void ClearRow()
		{
			_rows.Clear();
		}


		/// <summary>
		/// Hit test over column right edges only, for any Y. The running edge x starts at
		/// -ContentView_X, and a press counts when e.X lies in [x-2, x+1]. Example: widths 50 and
		/// 60 with no scroll give edges at 50 and 110, so pressing at 49 grabs column 0. The first
		/// matching edge wins. sender must be an IDesignEditHandler.
		/// </summary>
		public override void OnMouseDown(object sender , MouseEventArgs e)
		{		
			IDesignEditHandler doc = (sender as IDesignEditHandler);
			if (!this._startDrag)
			{
				if (e.Button == MouseButtons.Left)
				{
					int x = -this.ContentView_X;
					for(int i=0;i<this._columns.Count;i++)
					{
						x += (int) _columns[i];
						if ((e.X >= (x-2) ) && (e.X <= (x+1)))
						{							
							doc.SetCapture(this);
							_startDrag = true;							
							_dragColIndex = i;
							_saveWidth = (int) this._columns[i];
							_savePoint = new Point(e.X,e.Y);
							return ;
						}
					}
				}


			}
		}

		/// <summary>
		/// Ends the drag by releasing mouse capture and clearing the drag state, then asks for a
		/// full redraw with true. During the drag, OnMouseMove redraws with false.
		/// </summary>
		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (_startDrag)
			{
				IDesignEditHandler doc = (sender as IDesignEditHandler);

				doc.ReleaseCapture (this);
				_startDrag = false;	
				_dragColIndex = -1;
				if (doc.DesignSurface != null)
				{
					doc.DesignSurface.RedrawContent (true);
				}


			}
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			IDesignEditHandler doc = (sender as IDesignEditHandler);

			if (_startDrag)
			{
				// The drag is dropped if the left button is no longer held or if the saved column
				// index is no longer valid, for example after the column was removed.
				if ((e.Button != MouseButtons.Left) || (this._dragColIndex >= _columns.Count) || (_dragColIndex < 0))
				{
					_startDrag = false;
					_dragColIndex = -1;
					return ;
				}
				int iDrag = e.X - this._savePoint.X ;
				int iWidth = 0;

				// New width = saved width + horizontal offset, limited to 10..1000. Example: saved
				// width 80 and press at X 100; moving to X 40 gives 20, and moving to X 20 gives
				// 0, which becomes 10.
				if ((_saveWidth + iDrag) < 10)
				{
					iWidth = 10;
				}
				else if ((this._saveWidth + iDrag) > 1000 )
				{
					iWidth = 1000;
				}
				else
				{
					iWidth = this._saveWidth + iDrag;
				}
				this._columns[this._dragColIndex] = iWidth;
				if (ColumnsWidthChange != null)
				{
					ColumnsWidthChange(this, _dragColIndex);
				}
				
				if (doc.DesignSurface != null)
				{
					doc.DesignSurface.RedrawContent (false);
				}

				return ;
			}
			
			// When no drag is active, the same edge band as OnMouseDown shows a split cursor over
			// column borders and the default cursor elsewhere.
			int x = -this.ContentView_X;
			for(int i=0;i<this._columns.Count;i++)
			{
				x += (int) _columns[i];
				if ((e.X >= (x-2) ) && (e.X <= (x+1)))
				{
					doc.Cursor = Cursors.VSplit;

					return ;
				}
			}
			doc.Cursor = Cursors.Default;
		}

		public int ColumnCount
		{
			get
			{
				return _columns.Count;
			}
		}

		public int RowCount
		{
			get
			{
				return _rows.Count;
			}
		}

		public int FixedColumnCount
		{
			get
			{
				return _fixedColumnCount;
			}
			set
			{
				_fixedColumnCount = value;
			}
		}

		/// <summary>
		/// Nothing limits this value here. DrawHeadRow draws no headers when it is above RowCount,
		/// while DrawContent indexes _rows with it.
		/// </summary>
		public int FixedRowCount
		{
			get
			{
				return _fixedRowCount;
			}
			set
			{
				_fixedRowCount = value;
			}
		}

		public bool ShowHoriLine
		{
			get
			{
				return _showHoriLine;
			}
			set
			{
				_showHoriLine = value;
			}
		}

		public bool ShowVertLine
		{
			get
			{
				return _showVertLine;
			}
			set
			{
				_showVertLine = value;
			}
		}

		public Color FixedBackColor
		{
			get
			{
				return _fixedBackColor;
			}
			set
			{
				_fixedBackColor = value;
			}
		}

		/// <summary>
		/// The color OnPaint uses to fill the whole part before drawing cells.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		public Color ContentBackColor
		{
			get
			{
				return _contentBackColor;
			}
			set
			{
				_contentBackColor = value;
			}
		}

		public Color LineColor
		{
			get
			{
				return _lineColor;
			}
			set
			{
				_lineColor = value;
			}
		}

		public SF_ScrollBarPart HScrollBar
		{
			get
			{
				return _hScroll;
			}
			set
			{
				_hScroll = value;
			}
		}

		public SF_ScrollBarPart VScrollBar
		{
			get
			{
				return _vScroll;
			}
			set
			{
				_vScroll = value;
			}
		}
        
        /// <summary>
        /// The horizontal scroll offset in pixels. It is 0 when there is no horizontal scroll bar
        /// or the bar is hidden, so the grid then starts at X = 0.
        /// </summary>
        public int ContentView_X
        {
            get
            {
                if (_hScroll == null)
                {
                    return 0;
                }
                if (_hScroll.Visible == false)
                {
                    return 0;
                }
                return _hScroll.Value;
            }
        }

        public int ContentView_Y
        {
            get
            {
                if (_vScroll == null)
                {
                    return 0;
                }
                if (_vScroll.Visible == false)
                {
                    return 0;
                }
                return _vScroll.Value;
            }
        }

    }
}
