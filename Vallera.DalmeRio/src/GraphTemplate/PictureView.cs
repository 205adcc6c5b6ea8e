/*
 * Shows a scrolling grid of thumbnail cells in a Windows Forms user control; each cell is a
 * picture box with a caption label under it. The control owns only the cells, and their images and
 * captions are pulled from the OnLoadImage event each time a cell is laid out or refreshed by
 * UpdateData. Add, RemoveAt and resizing recompute the scroll range in InitialScroll and then
 * place the visible cells in RelayoutPicture, while a scroll-bar value change only re-lays out.
 * Clicking a cell sets SelectIndex, which paints its label green and raises SelectIndexChanged;
 * double-clicks are passed on as the control's own DoubleClick.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Vallera.DalmeRio.GraphTemplate
{
	/// <summary>
	/// 加载图片事件
	/// </summary>
	public delegate void LoadImageEventHandler(PictureView sender, LoadImageEventArgs e);

	/// <summary>
	/// 加载图片事件参数
	/// </summary>
	public class LoadImageEventArgs
	{
		public int Index;
		public Image Image = null;
		public string Label = "";
	}
	/// <summary>
	/// 显示一系列图片
	/// </summary>
	public class PictureView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised for each cell that is placed or refreshed; handlers fill Image and Label for
		/// arg.Index, and a null Image leaves the box empty.
		/// </summary>
		public event LoadImageEventHandler OnLoadImage = null;
		
		private System.Windows.Forms.VScrollBar vScrollBar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// PictureItem cells in display order; a cell's position here is the Index given to
		/// OnLoadImage and the value SelectIndex holds.
		/// </summary>
		private ArrayList _list = new ArrayList();

		/// <summary>
		/// Cell pitch: the 80-pixel box plus an 8-pixel gap gives 88 across, and box 80 plus label
		/// 32 plus 8 gives 120 down.
		/// </summary>
		private int _pixel_w = 88;
		private int _pixel_h = 120;

		#region 正在显示的图片序号
		private int _selectIndex = -1;
		[Browsable(false)]
		public int SelectIndex
		{
			get {return _selectIndex;}
			set 
			{
				// Assigning the current value does nothing and raises no event.
				if (value != _selectIndex)
				{
					// The old cell's highlight is cleared before the index changes.
					if (_selectIndex >= 0 && _selectIndex < _list.Count)
					{
						PictureItem item = (PictureItem)_list[_selectIndex];
						item.Label.BackColor = this.BackColor;
					}

					_selectIndex = value;

					// Any value outside the list becomes -1, for example setting 5 with three
					// cells.
					if (_selectIndex < 0 || _selectIndex >= _list.Count)
					{
						_selectIndex = -1;
					}

					if (_selectIndex >= 0 && _selectIndex < _list.Count)
					{
						PictureItem item = (PictureItem)_list[_selectIndex];
						item.Label.BackColor = Color.FromArgb(0,255,0);
					}
					if (SelectIndexChanged != null)
					{
						this.SelectIndexChanged(this,EventArgs.Empty);
					}
				}
			}
		}
		public event EventHandler SelectIndexChanged = null;

		#endregion

		public PictureView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.LargeChange = 50;
			this.vScrollBar1.Location = new System.Drawing.Point(304, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(16, 312);
			this.vScrollBar1.TabIndex = 0;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// PictureView
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Name = "PictureView";
			this.Size = new System.Drawing.Size(320, 312);
			this.ResumeLayout(false);

		}
		#endregion

		#region 加入新图片区域
		public void Add(int count)
		{
			DoAdd(count);
		}
		#endregion

		#region 清空全部图片
		[Browsable(false)]
		public void Clear()
		{
			DoClear();
		}
		public void RemoveAt(int index)
		{
			DoRemoveAt(index);
		}
		#endregion



		#region executed items
		//初始化滚动条
		private void InitialScroll()
		{
			int columns,rows;
			// Columns here subtract the scroll bar width, so the row count matches
			// RelayoutPicture's; at least one column is counted.
			columns = (this.ClientSize.Width-vScrollBar1.Width) / _pixel_w;
			if (columns < 1) columns = 1;
			rows = this.ClientSize.Height / _pixel_h;
			if (_list.Count > 0)
			{
				// Maximum is the number of rows, one scroll step per row.
				this.vScrollBar1.Maximum = _list.Count/columns;
				// One page of scrolling is the number of whole rows that fit in the height.
				this.vScrollBar1.LargeChange = rows;
				this.vScrollBar1.Enabled = true;
				// Clamps the position when removals have shrunk the range below the current value.
				if (this.vScrollBar1.Value > this.vScrollBar1.Maximum)
				{
					this.vScrollBar1.Value = this.vScrollBar1.Maximum;
				}
			}
			else
			{
				// With no cells the scroll bar is reset to zero and disabled.
				this.vScrollBar1.Maximum = 0;
				this.vScrollBar1.LargeChange = 0;
				this.vScrollBar1.Value = 0;
				this.vScrollBar1.Enabled = false;
			}
		}

		//重新显示图片的区域
		private void RelayoutPicture()
		{
			int columns,rows,start,end,i;
			PictureItem item;
			int cell;
			LoadImageEventArgs arg;

			// Columns per row subtract the scroll bar width, as in InitialScroll; with the
			// default 320-wide control, (320-16)/88 gives 3 columns. A width below one cell makes
			// columns zero, and then no cell is shown.
			columns = (this.ClientSize.Width-vScrollBar1.Width) / _pixel_w;
			// One extra row is counted so a partly visible bottom row is also filled.
			rows = this.ClientSize.Height/_pixel_h +1;
			// First visible index: a scroll value of 2 with 3 columns starts at cell 6.
			start = this.vScrollBar1.Value * columns;
			// Cells that fit: the default 312-pixel height gives 312/120+1 = 3 rows, times 3
			// columns is 9, capped at the cell count.
			end = rows*columns;
			if (end > _list.Count)
			{
				end = _list.Count;
			}
			this.SuspendLayout();
			for (i=0;i<_list.Count;i++)
			{
				item = (PictureItem)_list[i];
				// Cells from start up to start+end are placed; all others are hidden.
				if (i < start || i >= (start+end))
				{
					item.Picture.Visible = false;
					item.Label.Visible = false;
				}
				else
				{
					cell = i-start;
					// Row and column within the window: cell 4 with 3 columns is column 1, row 1,
					// placed at (96, 128).
					item.Picture.Location = new Point(_pixel_w * (cell%columns)+8,_pixel_h*(cell / columns) + 8);
					item.Label.Location = new Point(item.Picture.Left,item.Picture.Top + item.Picture.Height);

					arg = new LoadImageEventArgs();
					arg.Image = null;
					arg.Index = i;
					arg.Label = "";
					if (this.OnLoadImage != null)
					{
						this.OnLoadImage(this,arg);
					}
					if (arg.Image != null)
					{
						// An image larger than the box in either dimension is stretched to fit,
						// and a smaller one is centred.
						if ((arg.Image.Size.Width > item.Picture.Width) ||
							(arg.Image.Size.Height > item.Picture.Height))
						{
							item.Picture.SizeMode = PictureBoxSizeMode.StretchImage;
						}
						else
						{
							item.Picture.SizeMode = PictureBoxSizeMode.CenterImage;
						}
					}
					item.Picture.Image = arg.Image;
					item.Label.Text = arg.Label;
					item.Picture.Visible = true;
					item.Label.Visible = true;
				}
			}
			this.ResumeLayout();
		}
		#region child class
		private class PictureItem
		{
			public PictureBox Picture;
			public Label Label;
			public Size Size;
			public Point Location;
		}
		#endregion
		#endregion

		#region private   method
		private PictureBox CreatePictureBox()
		{
			Vallera.DalmeRio.UI.SF_PictureBox picture = new Vallera.DalmeRio.UI.SF_PictureBox();
			picture.Width = 80;
			picture.Height = 80;
			picture.BorderStyle = BorderStyle.FixedSingle;
			picture.SizeMode = PictureBoxSizeMode.StretchImage;
			picture.Visible = false;
			picture.FixedScale = true;
			// Box and label share the same handlers, so clicking either selects the cell.
			picture.Click += new EventHandler(pic_Click);
			picture.DoubleClick += new EventHandler(pic_DoubleClick);
			return picture;
		}

		//write info
		private Label CreateLabel()
		{
			Label label = new Label();
			label.Text = "";
			label.Width = 80;
			label.Height = 32;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.BorderStyle = BorderStyle.FixedSingle;
			label.Visible = false;
			label.Click += new EventHandler(pic_Click);
			label.DoubleClick += new EventHandler(pic_DoubleClick);
			return label;
		}


		private void DoAdd(int count)
		{
			int i=0;
			PictureItem item;
			for (i=0;i<count;i++)
			{
				item = new PictureItem();
				item.Picture = CreatePictureBox();
				item.Label = CreateLabel();
				item.Size = new Size(80,112);
				item.Location = new Point(0,0);
				this.Controls.Add(item.Picture);
				this.Controls.Add(item.Label);
				this._list.Add(item);

				// The Tag points back to the cell so pic_Click can find its index in _list.
				item.Picture.Tag = item;
				item.Label.Tag = item;
			}
			// New cells are laid out at once, which raises OnLoadImage for each visible one.
			InitialScroll();
			RelayoutPicture();
		}

		private void DoClear()
		{
			foreach (PictureItem i in this._list)
			{
				// The image is detached before the box is disposed; images come from OnLoadImage
				// handlers and are not disposed here.
				i.Picture.Image = null;
				i.Picture.Dispose();

				i.Label.Dispose();
			}
			this._list.Clear();
			InitialScroll();
			// The list is already empty here, so the setter skips clearing any highlight on the
			// disposed labels.
			SelectIndex = -1;
		}
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// A new size changes how many columns and rows fit, so both the scroll range and the
			// layout are redone.
			InitialScroll();
			this.RelayoutPicture();
		}

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{

		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			// Any change of value, from the user or from clamping in InitialScroll, re-lays out
			// the cells.
			RelayoutPicture();
		}

		private void pic_Click(object sender, EventArgs e)
		{
			PictureItem item = ((Control)sender).Tag as PictureItem;
			if (item == null) return;
			// IndexOf gives -1 when the cell is not in the list, and the setter keeps that as no
			// selection.
			this.SelectIndex = _list.IndexOf(item);
			this.Focus();
		}
		private void DoRemoveAt(int index)
		{
			if (index >= this._list.Count || index < 0) return;

			PictureItem item;
			// The selected index is kept, so after the removal it names the following cell; the
			// old cell's highlight is cleared here and the new one is painted below.
			if (index < this.SelectIndex)
			{
				item = (PictureItem)_list[this.SelectIndex];
				item.Label.BackColor = this.BackColor;
			}
			item = (PictureItem)_list[index];
			item.Picture.Dispose();
			item.Label.Dispose();
			_list.RemoveAt(index);

			InitialScroll();
			RelayoutPicture();
			// Removing the last cell while it is selected moves the selection to the new last
			// cell, or to -1 when the list is empty.
			if (this.SelectIndex >= _list.Count)
			{
				this.SelectIndex = _list.Count-1;
			}

			if (this.SelectIndex >= 0)
			{
				item = (PictureItem)_list[SelectIndex];
				item.Label.BackColor = Color.FromArgb(0,255,0);
			}
		}

		/// <summary>
		/// Update current display, those position won't be changed.
		///    and those whose image raw-data had changed wouldn't be updated.
		/// </summary>
		public void UpdateData()
		{
			// Asks OnLoadImage again for every visible cell through a full re-layout.
			RelayoutPicture();
		}

		/// <summary>
		/// Update display at the given index
		/// </summary>
		/// <param name="index">the thumbnail index in the list</param>
		public void UpdateData(int index)
		{
			PictureItem item;
			// Only this cell's image, size mode and caption are refreshed, and its position and
			// visibility stay as they were; an index outside the list makes the ArrayList indexer
			// throw ArgumentOutOfRangeException.
			item = (PictureItem)_list[index];
			LoadImageEventArgs arg;

			arg = new LoadImageEventArgs();
			arg.Image = null;
			arg.Index = index;
			arg.Label = "";
			if (this.OnLoadImage != null)
			{
				this.OnLoadImage(this,arg);
			}
			if (arg.Image != null)
			{
				if ((arg.Image.Size.Width > item.Picture.Width) ||
					(arg.Image.Size.Height > item.Picture.Height))
				{
					item.Picture.SizeMode = PictureBoxSizeMode.StretchImage;
				}
				else
				{
					item.Picture.SizeMode = PictureBoxSizeMode.CenterImage;
				}
			}
			item.Picture.Image = arg.Image;
			item.Label.Text = arg.Label;
		}

		private void pic_DoubleClick(object sender, EventArgs e)
		{
			this.OnDoubleClick(e);
		}
		#endregion
	}

}
