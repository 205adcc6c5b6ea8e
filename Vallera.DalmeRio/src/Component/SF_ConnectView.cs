/*
 * Design-time preview of a connection list, built from a list view part with a horizontal and a
 * vertical scroll bar part. Each Paint rebuilds the columns from the ColumnStructures settings and
 * adds five sample rows. It then decides which scroll bars fit, sets their ranges and positions,
 * and draws everything. While painting, the list view part raises CustomCellDraw for each cell,
 * and this class fills in header text and sample data. When the user resizes a column, the new
 * width is written back into the settings. Saving writes the base data, a version int and the
 * connection settings, and loading reads them back in that same order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Component.Part;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// The column layout, row height and colors all come from the Prop_ConnectView held in
	/// _connect.
	/// </summary>
	public class SF_ConnectView : SF_ListView, IAttributeXml
	{
		#region 私有变量
		/// <summary>
		/// The parts share this component as owner. Paint resizes and repositions them on every
		/// call.
		/// </summary>
		private Part.SF_ScrollBarPart _vScrollBar = null;
		private Part.SF_ScrollBarPart _hScrollBar = null;
		private Part.SF_ListViewPart _listView = null;

        //连接设置
		private Prop_ConnectView _connect;

		/// <summary>
		/// Created on first access of DesignEditHandler and then reused.
		/// </summary>
		private ListViewDesignEditHandler _mouseHandler = null;
		#endregion

		#region permit visit member variable
		public Part.SF_ScrollBarPart VScrollBar
		{
			get
			{
				return this._vScrollBar;
			}
		}
		
		public Part.SF_ScrollBarPart HScrollBar
		{
			get
			{
				return this._hScrollBar;
			}
		}

		public Part.SF_ListViewPart ListView
		{
			get
			{
				return   this._listView;
			}
		}

		#endregion

        /// <summary>
        /// PropConnectView is assigned first so that _connect is never null when Paint or the
        /// stream methods run.
        /// </summary>
        public SF_ConnectView() : base()
		{
            PropConnectView = new Prop_ConnectView();         
			
			_vScrollBar = new Part.SF_ScrollBarPart(this);
			_vScrollBar.ScrollStyle = 1;
			_vScrollBar.Value = 0;
			
			_hScrollBar = new Part.SF_ScrollBarPart(this);
			_hScrollBar.ScrollStyle = 0;
			// This is only an initial range; Paint replaces MaxValue on every call.
			_hScrollBar.MaxValue = this.Width;
			_hScrollBar.Value = 0;
			
			_listView = new Part.SF_ListViewPart(this);
            _listView.HScrollBar = _hScrollBar;
			_listView.VScrollBar = _vScrollBar;
            // These handlers let the part report column resizes and delegate cell drawing back to
            // this class.
            _listView.ColumnsWidthChange += new Part.SF_ListViewPart.ColumnsWidthChangeEventHandler(_listView_ColumnsWidthChange);
			_listView.CustomCellDraw += new Part.SF_ListViewPart.CustomCellDrawEventHandler(_listView_CustomCellDraw);

        }


        #region 属性
        public Prop_ConnectView PropConnectView
		{
            get { return _connect; }
            set { _connect = value; }
		}       

        #endregion

        #region 方法        
        #region Component操作(序列化与反序列化,从XML序列化与反序列化)
        /// <summary>
        /// Save order: base data, a version int, then the connection settings. OnLoadFromStream
        /// must read them in the same order.
        /// </summary>
        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            // 写版本号
            writer.Write(2000);
            this._connect.SaveToStream(writer, args);
        }

        /// <summary>
        /// 反序列化部件
        /// </summary>
        /// <param name="reader">二进制流</param>
        /// <param name="args">参数集</param>
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            // 读取版本号
			int v = reader.ReadInt32();
            // The version is read only to move past it, so the connection settings start at the
            // right offset.
            _connect.LoadFromStream(reader, args);
        }
                
        #endregion

        #region IContentComponent 成员
		public override Design.IDesignEditHandler DesignEditHandler
		{
			get
			{
				// Built lazily around the list view part and cached.
				if (this._mouseHandler == null)
				{
					this._mouseHandler = new ListViewDesignEditHandler(this._listView);
				}
				
				return this._mouseHandler;
			}
		}
		
		#endregion

        #region BaseComponent 成员

        public override string GetDefaultName()
        {
            return "ConnectView";
        }
        /// <summary>
        /// 得到当前语言索引
        /// </summary>
        /// <returns>当前语言索引</returns>
        private int GetLanguageIndex()
        {
            // Falls back to language 0 when the component is not hosted in a designer.
            if (base.DesignerHost != null)
            {
                return base.DesignerHost.Project.LangIndex;
            }
            return 0;
        }

        public override void Paint(DrawingEventArgs e)
        {
            Graphics g = e.Graphics;
            int langIndex = this.GetLanguageIndex();

            //事例化绘制图形中需要传送的参数
            StringFormat normal = (StringFormat)StringFormat.GenericTypographic.Clone();
            //FormatFlags属性。
            normal.FormatFlags = normal.FormatFlags | StringFormatFlags.NoWrap;

            //测量单个字符的尺寸
            SizeF cellSize = g.MeasureString("0", PropFonts.Fonts[langIndex],
                                                    Int32.MaxValue, normal);
            // Six pixels of padding are added to the measured height of "0". This default is
            // stored into RowHeight only while RowHeight is still 0, so it becomes part of the
            // settings.
            cellSize.Height = cellSize.Height + 6;
            if (_connect.RowHeight == 0)
            {
                _connect.RowHeight = Convert.ToInt32(cellSize.Height);
            }
            //计算当前控件中显示的所需宽度和长度
            int columnWidth = 0;        //提示栏宽度
            int rowHeight = 0;          //提示栏高度
            // The list area starts as the whole control and is shrunk below for any scroll bar
            // shown.
            _listView.Left = 0;
            _listView.Top = 0;
            _listView.Width = Width;
            _listView.Height = Height;
            //清空列与行
            _listView.ClearColumn();
            // Columns and rows are rebuilt on every paint so that changes to ColumnStructures or
            // RowHeight show up immediately.
            _listView.ClearRow();
            //已设定的每列，计算提示栏宽度
            foreach (ConnectColumnStructure de in PropConnectView.ColumnStructures)
            {
                
                columnWidth += de.ColumnWidth;
                _listView.AddColumn(de.ColumnWidth);
            }
            //添加5行并计算提示栏高度
            for (int j = 0; j < 5; j++)
            {
                // rowHeight totals five rows; for example, RowHeight 20 gives 100.
                rowHeight += _connect.RowHeight;
                _listView.AddRow(_connect.RowHeight);
            }
            _hScrollBar.Height = 20;
            _vScrollBar.Width = 20;

            //如果提示栏总长度大于当前listView控件的宽度时，水平滚动条为显示状态
            _hScrollBar.Visible = columnWidth > _listView.Width;
            // The horizontal bar is decided first. The vertical check then uses the reduced
            // height. If the vertical bar takes width, the horizontal bar is checked again.
            // Example: 200x100 control, columns 190, rows 110. Horizontal is first hidden (190 ≤
            // 200). Vertical is shown (110 > 100), which cuts the width to 180. Horizontal is now
            // shown (190 > 180), and the height drops to 80.
            if (_hScrollBar.Visible == true)
            {
                _listView.Height = _listView.Height - _hScrollBar.Height;
            }
            //如果提示栏总高度大于当前listView控件的高度时，垂直滚动条为显示状态
            _vScrollBar.Visible = rowHeight > _listView.Height;
            if (_vScrollBar.Visible == true)
            {
                _listView.Width = _listView.Width - _vScrollBar.Width;
                if (_hScrollBar.Visible == false)
                {
                    _hScrollBar.Visible = columnWidth > _listView.Width;
                    if (_hScrollBar.Visible == true)
                    {
                        _listView.Height = _listView.Height - _hScrollBar.Height;
                    }
                }
            }
   
            if (_hScrollBar.Visible == true)
            {
                _hScrollBar.MaxValue = columnWidth;

                if (_hScrollBar.MaxValue >= _listView.Width)
                {
                    // DragBarScale is the visible share as a percent, using integer math. With
                    // columns 300 and width 200 it is 100 - 10000/300 = 67. MaxValue then becomes
                    // the scroll range, 300 - 200 + 2 = 102.
                    _hScrollBar.DragBarScale = 100 - ((_hScrollBar.MaxValue - _listView.Width) * 100) / _hScrollBar.MaxValue;

                    _hScrollBar.MaxValue = _hScrollBar.MaxValue - _listView.Width;
                    _hScrollBar.MaxValue = _hScrollBar.MaxValue + 2;//这里加2防止在最后一行画线会超过区域
                }
                else
                {
                    _hScrollBar.MaxValue = 0;
                    _hScrollBar.DragBarScale = 100;
                }

                // Keeps the range non-negative.
                if (_hScrollBar.MaxValue < 0)
                {
                    _hScrollBar.MaxValue = 0;
                }
                // Pulls an earlier scroll position back into the new range after a resize.
                if (_hScrollBar.Value > _hScrollBar.MaxValue)
                {
                    _hScrollBar.Value = _hScrollBar.MaxValue;
                }

                _hScrollBar.Left = 0;
                // The bar sits directly under the list area and spans its width. It is hidden if
                // no width is left.
                _hScrollBar.Top = _listView.Height;
                _hScrollBar.Width = _listView.Width;
                if (_hScrollBar.Width <= 0)
                {
                    _hScrollBar.Visible = false;
                }

            }
            else
            {
                // A hidden bar is reset so that no stale offset remains.
                _hScrollBar.Value = 0;
                _hScrollBar.DragBarScale = 100;
                _hScrollBar.MaxValue = 0;
            }
            //操作垂直滚动栏
            if (_vScrollBar.Visible == true)
            {
                _vScrollBar.MaxValue = rowHeight;

                //如果提示栏总高度大于当前listView控件的高度时；
                if (_vScrollBar.MaxValue >= _listView.Height)
                {
                    //DragBarScale为一个百分比Value。这行代码的意思是计算滚动条的大小（相当于 滚动条的宽度/listView栏的宽度）
                    _vScrollBar.DragBarScale = 100 - ((_vScrollBar.MaxValue - _listView.Height) * 100) / _vScrollBar.MaxValue;
                
                    // Same conversion as the horizontal bar: the total height becomes the scroll
                    // range plus 2.
                    _vScrollBar.MaxValue = _vScrollBar.MaxValue - _listView.Height;
                    _vScrollBar.MaxValue = _vScrollBar.MaxValue + 2;//这里加2防止在最后一行画线会超过区域
                }
                else
                {//如果提示栏总高度小于于当前listView控件的高度时；
                    _vScrollBar.MaxValue = 0;
                    _vScrollBar.DragBarScale = 100;
                }

                if (_vScrollBar.MaxValue < 0)
                {
                    _vScrollBar.MaxValue = 0;
                }
                
                if (_vScrollBar.Value > _vScrollBar.MaxValue)
                {
                    _vScrollBar.Value = _vScrollBar.MaxValue;
                }
                // The bar sits to the right of the list area with the same height, so the corner
                // is left uncovered when both bars show.
                _vScrollBar.Left = _listView.Width;
                _vScrollBar.Top = 0;
                _vScrollBar.Height = _listView.Height;
                if (_vScrollBar.Height <= 0)
                {
                    _vScrollBar.Visible = false;
                }

            }
            else
            {
                _vScrollBar.Value = 0;
                _vScrollBar.DragBarScale = 100;
                _vScrollBar.MaxValue = 0;
            }

            // The list's own background is a fixed gray. The content and header backgrounds come
            // from the settings.
            _listView.BackColor = Color.FromArgb(204, 204, 204);
            _listView.ContentBackColor = PropConnectView.MainColor.BackColor;
            _listView.FixedBackColor = PropConnectView.TitleColor.BackColor;

            Brush backBrush = new SolidBrush(Color.FromArgb(204, 204, 204));
            g.FillRectangle(backBrush, 0, 0, Width, Height);
            backBrush.Dispose();
            // Drawing order: gray background, list, scroll bars, black outline, then the
            // configured border on top.
            _listView.Paint(g);
            _hScrollBar.Paint(g);
            _vScrollBar.Paint(g);
            g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
            PropBorder.Paint(g, this, new Point(0, 0));
        }

        #endregion

        #region 中间件

        /// <summary>
        /// 颜色深度改变事件，此时根据颜色深度类型调整对象中的部分属性颜色
        /// </summary>
        protected override void OnDisplayColorDepthChanged()
        {	
			// Converts all six settings colors to the current display color depth.
			base.OnDisplayColorDepthChanged();
			_connect.TitleColor.BackColor =  ImageProcess.ColorConvert(_connect.TitleColor.BackColor, ColorType);
			_connect.TitleColor.ForeColor =  ImageProcess.ColorConvert(_connect.TitleColor.ForeColor, ColorType);
			_connect.MainColor.BackColor =  ImageProcess.ColorConvert(_connect.MainColor.BackColor, ColorType);
			_connect.MainColor.ForeColor =  ImageProcess.ColorConvert(_connect.MainColor.ForeColor, ColorType);
			_connect.SelectColor.BackColor =  ImageProcess.ColorConvert(_connect.SelectColor.BackColor, ColorType);
			_connect.SelectColor.ForeColor =  ImageProcess.ColorConvert(_connect.SelectColor.ForeColor, ColorType);
        }
		
		protected override void OnCreateLanguage( int newIndex, int refIndex,  string fontName)
		{
			base.OnCreateLanguage( newIndex,  refIndex,  fontName);
			// With a reference language, the new language copies its font size and style and every
			// column header text. Without one, it gets a size-12 font and the header texts are
			// left untouched.
			if( refIndex >= 0)
			{
				this.PropFonts.Fonts[newIndex] = new Font(fontName, this.PropFonts.Fonts[refIndex].Size, this.PropFonts.Fonts[refIndex].Style);
                foreach (ConnectColumnStructure connect in _connect.ColumnStructures)
                {
                    connect.ColumnName.Text[newIndex] = connect.ColumnName.Text[refIndex];
                }
			}
			else
			{
				this.PropFonts.Fonts[newIndex] = new System.Drawing.Font(fontName, 12);
			}
		}
		#endregion
        #endregion
        #region IAttributeXml 成员

        public Stream GetXml()
        {
            // Returns the embedded XML for this component's attributes, or null if the resource
            // name is not present.
            return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_ConnectView.ConnectViewXml.xml");
        }

        #endregion
        #region 事件处理
        /// <summary>
        /// 列宽改变时保存新的列宽
        /// </summary>
        /// <param name="sender">触发消息对象</param>
        /// <param name="colIndex">列索引</param>
        private void _listView_ColumnsWidthChange(object sender, int colIndex)
        {
            // 检查指针
            if (colIndex < 0 || colIndex >= PropConnectView.ColumnStructures.Count)
                return;

            // 取得Item并设定其值
            ConnectColumnStructure data = (ConnectColumnStructure)PropConnectView.ColumnStructures[colIndex];
            // Stores the width reported by the list part into the column's settings entry.
            data.ColumnWidth = _listView.GetColumnWidth(colIndex);
        }

		#endregion


        /// <summary>
		/// 自定义列绘制
		/// </summary>
		/// <param name="sender">触发消息对象</param>
		/// <param name="e">参数集</param>
		private void _listView_CustomCellDraw(Object sender,  Part.CustomCellDrawEventArgs e)
		{
			if(_connect.ColumnStructures.Count < e.ColIndex)
			{
				return;
			}
			
			int langIndex = this.GetLanguageIndex();
			StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			ConnectColumnStructure item = (ConnectColumnStructure)_connect.ColumnStructures[e.ColIndex];
			
			// 设置sf的FormatFlags属性，使StringFormat类表示传递给Graphics类方法的缩放功能的文本显示信息的集合
			sf.FormatFlags = sf.FormatFlags | StringFormatFlags.NoFontFallback | StringFormatFlags.NoWrap;
			
			//绘制字段
			if(e.RowIndex == 0)//第0行.fixed栏
			{
				// 制表头
				string text = "";
				
                // Row 0 is the header, drawn centered in the column's name for the current
                // language using the title color.
                text = item.ColumnName.Text[langIndex];
					
				sf.LineAlignment = System.Drawing.StringAlignment.Center;
				sf.Alignment = StringAlignment.Center;
				Brush foreBrush = new SolidBrush(_connect.TitleColor.ForeColor);

				e.Graphics.DrawString(text, PropFonts.Fonts[langIndex], foreBrush, e.DrawRectangle, sf);
				foreBrush.Dispose();
				return;
				
			}
			//画数据区
			Brush foreBrush1 = null;
			// Row 4 is drawn as the selected row: SelectColor background fill, then SelectColor
			// text.
			if(e.RowIndex == 4)//画所有的选择栏
			{
				 foreBrush1 = new SolidBrush(_connect.SelectColor.BackColor);
				e.Graphics.FillRectangle(foreBrush1, e.DrawRectangle);
				foreBrush1.Dispose();

				foreBrush1 = new SolidBrush(_connect.SelectColor.ForeColor);
			}
			else//画所有非选择栏
			{
				foreBrush1 = new SolidBrush(_connect.MainColor.ForeColor);
			}

			//单元格绘制
			string Text = "";

			Rectangle rect = e.DrawRectangle;
			// Indents cell text by 2 pixels from the left edge.
			rect.X = rect.X + 2;
			// Cells show sample text chosen by the column's DataIndex. Any other DataIndex draws
			// an empty string.
			switch(item.DataIndex)
			{
				case Property.DataIndex.COMPortName:
					Text = "COM1";
					break;
				case Property.DataIndex.ConnectName:
					// The row index is appended, so row 2 shows "Connect2".
					Text = "Connect" + Convert.ToString(e.RowIndex);
					break;
				case Property.DataIndex.ConnectState:
					Text = "On Line";
					break;
				case Property.DataIndex.SerialNo:
                    // Serial numbers start at 0 on row 1, since row 0 is the header, and are
                    // centered.
                    Text = Convert.ToString(e.RowIndex - 1);
					sf.Alignment = StringAlignment.Center;
					break;
			}
			sf.LineAlignment = StringAlignment.Center;
			e.Graphics.DrawString(Text, PropFonts.Fonts[langIndex], foreBrush1, rect, sf);
			foreBrush1.Dispose();
		}



    }
}
