/*
 * Draws a grid whose column widths and row heights are kept as integer lists, and lets the
 * designer resize those tracks by dragging their boundaries with the left mouse button. OnPaint
 * walks the lists and adds up the sizes to place each cell, then hands every visible cell to
 * CustomCellDraw for its content. OnMouseDown hit-tests the boundaries and records a snapshot of
 * the sizes. OnMouseMove then applies the clamped change and raises ColumnsWidthChange or
 * ColumnsHeightChange, and OnMouseUp ends the drag. The drag flags, indexes and snapshot fields
 * are shared by these three handlers, so a drag only begins once a press has landed on a boundary.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio.Design;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Component.Part
{
	/// <summary>
	/// Summary description for SF_ArrayViewPart.
	/// </summary>
	public class SF_ArrayViewPart : SF_BasePart
	{
		/// <summary>
		/// Widths, one boxed int per column from left to right; cell X positions are running sums
		/// of these, so insertion order is layout order.
		/// </summary>
		private ArrayList _columns = new ArrayList();
		/// <summary>
		/// Heights, one boxed int per row from top to bottom; GetColumnHeight reads from this list.
		/// </summary>
		private ArrayList _rows = new ArrayList();
		private Color _contentBackColor = Color.Black;
		private Color _textColor = Color.Black;
		private Color _lineColor = Color.White;
		private Color _mainbackcolor = Color.Black;
		private bool _backtransparent;

		/// <summary>
		/// Index i means the line between track i and track i+1; -1 when no drag is active.
		/// </summary>
		private int _dragColIndex = -1;
		private int _dragRowIndex = -1;
		/// <summary>
		/// True from a press on a column boundary until mouse up, or until a move arrives without
		/// the left button held.
		/// </summary>
		private bool _startVDrag = false;
		private bool _startHDrag = false;
		/// <summary>
		/// The press position and the sizes below are captured once at mouse down, so each move
		/// measures its delta from the press and not from the previous move.
		/// </summary>
		private Point _savePoint = new Point(0,0);
		private int _saveWidth;
		private int _saveHeight;
		private int _saveNextWidth;
		private int _saveNextHeight;
		public delegate void CustomCellDrawEventHandler(object sender, CustomCellDrawEventArgs e);
		public delegate void ColumnsWidthChangeEventHandler(object sender, int  colIndex);
		public delegate void ColumnsHeightChangeEventHandler(object sender, int rowIndex);
		public event CustomCellDrawEventHandler CustomCellDraw;
		public event ColumnsWidthChangeEventHandler ColumnsWidthChange;
		public event ColumnsHeightChangeEventHandler ColumnsHeightChange;
		#region ...Properties...
		public int ColumnCount
		{
			get
			{
				return this._columns.Count;
			}
		}
		public int RowCount
		{
			get
			{
				return this._rows.Count;
			}
		}
		public Color MainBackColor
		{
			get
			{
				return this._mainbackcolor;
			}
			set
			{
				this._mainbackcolor = value;
			}
		}
		public Color TextColor
		{
			get
			{
				return this._textColor;
			}
			set
			{
				this._textColor = value;
			}
		}
		public Color ContentBackColor
		{
			get
			{
				return this._contentBackColor;
			}
			set
			{
				this._contentBackColor = value;
			}
		}
		public bool BackTransparent
		{
			get
			{
				return this._backtransparent;
			}
			set
			{
				this._backtransparent = value;
			}
		}

		public Color LineColor
		{
			get
			{
				return this._lineColor;
			}
			set
			{
				this._lineColor = value;
			}
		}
		#endregion ...Properties...

		public SF_ArrayViewPart(BaseComponent owner):base(owner)
		{
		}
		public void ClearColumn()
		{
			this._columns.Clear();
		}
		public void ClearRow()
		{
			this._rows.Clear();
		}
		public int AddColumn(int width)
		{
			return this._columns.Add(width);
		}
		public int AddRow(int height)
		{
			return this._rows.Add(height);
		}
		public int GetColumnWidth(int index)
		{
			return (int)this._columns[index];
		}
		/// <summary>
		/// Returns a row height by row index; an index outside the list throws as ArrayList
		/// indexing does.
		/// </summary>
		public int GetColumnHeight(int index)
		{
			return (int)this._rows[index];
		}
		/// <summary>
		/// Cells are placed by summing sizes from the top-left corner. Rows starting at or past
		/// Height are not visited, and columns stop the same way at Width.
		/// </summary>
		protected override void OnPaint(Graphics g)
		{
			Rectangle cellRect = new Rectangle(0,0,0,0);
			Brush brushBack1 = new SolidBrush(this.MainBackColor);
			if (!this.BackTransparent)
			{
				g.FillRectangle(brushBack1, 0,0,this.Width, this.Height);
			}
			brushBack1.Dispose();
			
			// With no rows, only the background is drawn, even when columns exist.
			if (this._rows.Count == 0)
				return;
			
			Pen lineColor = new Pen(this._lineColor, 1);
			Brush contentBackColor = new SolidBrush(this._contentBackColor);

			// The incoming clip is saved so it can be restored after drawing is limited to the
			// part's bounds; the per-cell clip below is nested inside it the same way.
			Region save = g.Clip;
			//draw content
			g.SetClip(new Rectangle(0,0,this.Width,this.Height), CombineMode.Intersect);

			for (int row = 0; row < this._rows.Count && cellRect.Y < this.Height; row++)
			{
				// Skips rows that end at or above the top edge, such as a zero-height row at Y 0;
				// their height is still added to Y below.
				if ((cellRect.Y + (int)this._rows[row])>0)
				{
					cellRect.X = 0;
					cellRect.Height = (int)this._rows[row];
					for (int col = 0; col < this._columns.Count && cellRect.X < this.Width; col++)
					{
						cellRect.Width = (int)this._columns[col];
						if ((cellRect.X +cellRect.Width) > 0)
						{
							if (!this.BackTransparent)
							{
								g.FillRectangle(contentBackColor, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height);
							}
							// The handler sees only the cell rectangle as its clip, so its content
							// can't spill into neighbouring cells; the saved clip is put back
							// right after.
							if (this.CustomCellDraw != null)
							{
								Region saveCell = g.Clip;
								g.SetClip(cellRect, CombineMode.Intersect);

								CustomCellDrawEventArgs e = new CustomCellDrawEventArgs(g,col,row,cellRect,false,false);
								this.CustomCellDraw(this, e);
								g.SetClip(saveCell, CombineMode.Replace);
							}
						}

						// Vertical separators sit at each cell's left edge, so the first column
						// has no left line and the last column has no right line.
						if (col != 0)
						{
							g.DrawLine(lineColor, cellRect.X, cellRect.Y, cellRect.X, cellRect.Y + cellRect.Height-1);
						}

						// Horizontal separators run along each cell's bottom pixel row, except in
						// the last row. For a 20-pixel row at Y 0, the line is at Y 19.
						if (row != (this._rows.Count - 1))
						{
							g.DrawLine(lineColor, cellRect.X, cellRect.Y+cellRect.Height-1, cellRect.X+cellRect.Width, cellRect.Y+cellRect.Height-1);
						}
						cellRect.X += cellRect.Width;
					}
				}
				cellRect.Y += (int)this._rows[row];
			}

			lineColor.Dispose();
			contentBackColor.Dispose();

			g.SetClip(save, CombineMode.Replace);
		}
		/// <summary>
		/// A press counts as on a boundary when X lies from two pixels before it to one pixel after
		/// it. With widths 50 and 30, the only column boundary is at 50 and is hit by X 48 to 51;
		/// the outer right edge is never a target because the loop stops before the last column.
		/// </summary>
		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			IDesignEditHandler handler = sender as IDesignEditHandler;
			if(!this._startVDrag && e.Button == MouseButtons.Left)
			{
				int checkX = 0;
				for (int i = 0; i < this._columns.Count-1; i++)
				{
					checkX += (int)this._columns[i];
					if ((e.X >= (checkX-2)) && (e.X <= (checkX+1)))
					{
						handler.SetCapture(this);
						this._startVDrag = true;
						this._dragColIndex = i;
						this._saveWidth = (int)this._columns[i];
						this._saveNextWidth = (int)this._columns[i+1];
						this._savePoint = new Point(e.X,e.Y);
						break;
					}
				}
			}
			// Row boundaries use the same window on Y and their own snapshot, independently of the
			// column check, so one press near a crossing starts both drags.
			if(!this._startHDrag && e.Button == MouseButtons.Left)
			{
				int checkY = 0;
				for (int i = 0; i < this._rows.Count-1; i++)
				{
					checkY += (int)this._rows[i];
					if (e.Y >= (checkY-2) && (e.Y <= (checkY+1)))
					{
						handler.SetCapture(this);
						this._startHDrag = true;
						this._dragRowIndex = i;
						this._saveHeight = (int)this._rows[i];
						this._saveNextHeight = (int)this._rows[i+1];
						this._savePoint = new Point(e.X,e.Y);
						break;
					}
				}
			}
		}
		/// <summary>
		/// While dragging, the size is clamped between 10 and the sum of the dragged and next track
		/// minus 10, and only the dragged track's entry is written. Example: widths 50 and 30 with
		/// a drag of +40 give 90, clamped to 70; a drag of -45 gives 5, raised to 10. If both drags
		/// are active, only the column branch runs.
		/// </summary>
		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			IDesignEditHandler handler = sender as IDesignEditHandler;
			if (this._startVDrag)
			{
				// A move without the left button, or with an index no longer inside the list, ends
				// the drag here.
				if(e.Button != MouseButtons.Left || (this._dragColIndex >= this._columns.Count) || (this._dragColIndex < 0))
				{
					this._startVDrag = false;
					this._dragColIndex = -1;
					return;
				}
				int changeWidth = e.X - this._savePoint.X;
				int targetWidth = 0;
				if (this._saveWidth+changeWidth < 10)
				{
					targetWidth = 10;
				}
				else if (this._saveWidth + changeWidth >= this._saveWidth + this._saveNextWidth-10)
				{
					targetWidth = this._saveWidth + this._saveNextWidth-10;
				}
				else
				{
					targetWidth = this._saveWidth + changeWidth;
				}
				// Written back before the event fires, so handlers read the new size through
				// GetColumnWidth.
				this._columns[this._dragColIndex] = targetWidth;
				if (this.ColumnsWidthChange != null)
					this.ColumnsWidthChange(this, this._dragColIndex);

				// The surface redraw is what shows the new width; without a surface, the stored
				// value still changes.
				if (handler.DesignSurface != null)
					handler.DesignSurface.RedrawContent(true);
			}
			else if (this._startHDrag)
			{
				if((e.Button != MouseButtons.Left) || (this._dragRowIndex >= this._rows.Count) || (this._dragRowIndex < 0))
				{
					this._startHDrag = false;
					this._dragRowIndex = -1;
					return;
				}
				int changeHeight = e.Y - this._savePoint.Y;
				int targetHeight = 0;
				if (this._saveHeight+changeHeight < 10)
				{
					targetHeight = 10;
				}
				else if (this._saveHeight + changeHeight > this._saveHeight + this._saveNextHeight-10)
				{
					targetHeight = this._saveHeight + this._saveNextHeight-10;
				}
				else
				{
					targetHeight = this._saveHeight + changeHeight;
				}
				this._rows[this._dragRowIndex] = targetHeight;
				if (this.ColumnsHeightChange != null)
					this.ColumnsHeightChange(this, this._dragRowIndex);

				if (handler.DesignSurface != null)
					handler.DesignSurface.RedrawContent(true);
			}
			else
			{
				// With no drag active, only the cursor changes. Column boundaries are tested
				// first, so at a crossing the cursor is VSplit.
				int checkX = 0;
				int checkY = 0;
				for (int i = 0; i < this._columns.Count-1; i++)
				{
					checkX += (int)this._columns[i];
					if (e.X >= (checkX-2) && (e.X <= (checkX+1)))
					{
						handler.Cursor = System.Windows.Forms.Cursors.VSplit;
						return ;
					}
				}
				for (int i = 0; i < this._rows.Count-1; i++)
				{
					checkY += (int)this._rows[i];
					if (e.Y >= (checkY-2) && (e.Y <= (checkY+1)))
					{
						handler.Cursor = System.Windows.Forms.Cursors.HSplit;
						return ;
					}
				}
				handler.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Each drag is ended on its own, since a single press can start both.
		/// </summary>
		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (this._startVDrag)
			{
				IDesignEditHandler handler = sender as IDesignEditHandler;
				handler.ReleaseCapture(this);
				this._startVDrag = false;
				this._dragColIndex = -1;
				if (handler.DesignSurface != null)
					handler.DesignSurface.RedrawContent(true);
			}
			if (this._startHDrag)
			{
				IDesignEditHandler handler = sender as IDesignEditHandler;
				handler.ReleaseCapture(this);
				this._startHDrag = false;
				this._dragRowIndex = -1;
				if (handler.DesignSurface != null)
					handler.DesignSurface.RedrawContent(true);
			}
		}
	}
}
