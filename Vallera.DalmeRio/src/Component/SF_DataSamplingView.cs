/*
 * Draws the design-time preview of a data sampling table and saves and loads its settings. Paint
 * lays out a private list-view part and two scroll-bar parts from the column widths in
 * PropDataSampling and a fixed five rows. It then hands drawing to the list view, which calls
 * _listView_CustomCellDraw for each cell to paint a title, a highlighted row or a placeholder
 * value. When a column is resized in the designer, _listView_ColumnsWidthChange writes the new
 * width back into the column structure, so the next Paint and any save use it. Saving and loading
 * handle the base data, an integer marker, then the sampling property, and both must keep that
 * order.
 */
using System;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Component.Part;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
	public class SF_DataSamplingView : SF_ListView, IAttributeXml
	{
		#region "Declarations"

		private const int VERSION = 1000;

		#region "DalmeRio Part"

		private SF_ListViewPart			_listView;
		private SF_ScrollBarPart		_hScrollBar;
		private SF_ScrollBarPart		_vScrollBar;

		/// <summary>
		/// Sample texts for Date columns, indexed by the integer value of a column's DateFormat;
		/// index 0 shows the word None.
		/// </summary>
		private static string[]			_DateFormat				= {	"None",
																		"yyyy/mm/dd",
																		"mm/dd/yyyy",
																		"dd/mm/yyyy"};

		/// <summary>
		/// Sample texts for Time columns, indexed the same way by TimeFormat.
		/// </summary>
		private static string[]			_TimeFormat				= {	"None",
																		"hh:mm:ss",
																		"hh:mm",
																		"mm:ss"};

		#endregion

		#region "DalmeRio Property"
		/// <summary>
		/// Holds the column structure and row colors that Paint, the cell callback and persistence
		/// all read; an object assigned through PropDataSampling is used from the next Paint on.
		/// </summary>
		private Prop_DataSampling	_sampling = new Prop_DataSampling();
		private Prop_Font			_font = new Prop_Font();


		#region "Properties - DataSampling"

		[System.ComponentModel.Category("PROPERTIES_DATASAMPLING")]
		[System.ComponentModel.Description("SF_DATA_SAMPLING_VIEW_PROP_SAMPLING_DESC")]
		[System.ComponentModel.TypeConverter(typeof(ComponentMultiLineSelectConverter))]
		[System.ComponentModel.DisplayName("SF_DATA_SAMPLING_VIEW_PROP_SAMPLING")]
		public Prop_DataSampling PropDataSampling
		{
			get { return _sampling; }
			set { _sampling = value; }
		}

		#endregion

		#endregion

		private Design.IDesignEditHandler _editHandler = null;

		#endregion

		#region  建構式
		public SF_DataSamplingView():base()
		{
			base.PropBorder.BorderStyle = 4;

			this._listView = new SF_ListViewPart(this);
			this._hScrollBar = new SF_ScrollBarPart(this);
			this._hScrollBar.ScrollStyle = 0;
			this._vScrollBar = new SF_ScrollBarPart(this);
			this._vScrollBar.ScrollStyle = 1;

			// Both bars are shared with the list view here, and this class also sizes, places and
			// paints them in Paint.
			this._listView.HScrollBar = this._hScrollBar;	
			this._listView.VScrollBar = this._vScrollBar;

			// These two callbacks are how the list view reaches back into this class: column drags
			// update the stored widths, and every cell is drawn by this class.
			this._listView.ColumnsWidthChange += new SF_ListViewPart.ColumnsWidthChangeEventHandler(this._listView_ColumnsWidthChange);

			this._listView.CustomCellDraw += new SF_ListViewPart.CustomCellDrawEventHandler(this._listView_CustomCellDraw);
		}
		#endregion

		/// <summary>
		/// Writes the base data, then the integer marker 2000, then the sampling property;
		/// OnLoadFromStream reads the same sequence.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			writer.Write (2000);
			this._sampling.SaveToStream (writer, args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);

			// Consumes the marker written by OnSaveToStream, so the sampling data after it is read
			// from the right position.
			int nVersion = reader.ReadInt32 ();
			_sampling.LoadFromStream (reader, args);
		}
		

		#region "Declarations - Helpers"

		
		/// <summary>
		/// Inserts a decimal point DotSite places from the right of CompareText. If the text is too
		/// short, '#' is appended until it is DotSite+1 long, and the point goes after the first
		/// character. For "####": DotSite 0 gives "####", 2 gives "##.##", 4 gives "#.####" and 6
		/// gives "#.######".
		/// </summary>
		private string GetDotText(string CompareText, int DotSite)
		{
			string text = CompareText;

			if(DotSite == 0)
				return text;

			if(DotSite < text.Length)
				return text.Insert(text.Length - DotSite, ".");
			else
			{
				int fill = text.Length;
				for(int i = 0 ; i < DotSite - fill + 1 ; i++)
					text = text + "#";

				return text.Insert(1, ".");
			}
			
		}
		#endregion


		public override Vallera.DalmeRio.Design.IDesignEditHandler DesignEditHandler
		{
			get
			{
				if(this._editHandler == null)
				{
					// Created on first access and cached; it edits the same list-view part that
					// Paint lays out.
					this._editHandler = new ListViewDesignEditHandler(_listView);
				}

				return this._editHandler;
			}
		}

		/// <summary>
		/// Returns the project's current language index, which picks fonts and title texts; with no
		/// designer host it falls back to language 0.
		/// </summary>
		private int GetLanguageIndex()
		{
			if(null != DesignerHost)
				return DesignerHost.Project.LangIndex;
			return 0;
		}

		public override string GetDefaultName()
		{
			return "DataSamplingView";
		}


		public override void Paint(DrawingEventArgs e )
		{
			#region 實作
			
			Graphics graphics = e.Graphics;

			int langindex = GetLanguageIndex();

			StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			sf.FormatFlags |=  StringFormatFlags.NoWrap;
			// Measures one digit in the current language's font to get a line height; 6 pixels of
			// padding are added to make each row's height.
			SizeF titleSize = graphics.MeasureString("0", base.PropFonts.Fonts[langindex], int.MaxValue, sf);

			titleSize.Height = titleSize.Height + 6;

			int	contentWidth = 0;
			int contentHeight = 0;

			_listView.Left = 0;
			_listView.Top = 0;
			_listView.Width = this.Width;
			_listView.Height = this.Height;

			// Columns and rows are rebuilt on every Paint, so they always match the current column
			// structure.
			_listView.ClearColumn();
			_listView.ClearRow();
			foreach(SamplingColumnStructure samplingColumn in this.PropDataSampling.ColumnStructure)
			{
				contentWidth += samplingColumn.FieldWidth;
				_listView.AddColumn(samplingColumn.FieldWidth);
			}


			// There are always five rows: row 0 is the title row and row 4 the highlighted select
			// row in _listView_CustomCellDraw, and the rest use column colors.
			for(int i=0; i < 5; i++)
			{
				contentHeight += (int)(titleSize.Height);
				_listView.AddRow((int)(titleSize.Height));
			}
			
			
			_hScrollBar.Height = 20;
			_vScrollBar.Width = 20;

			// The horizontal bar is decided first. A vertical bar narrows the list view, which can
			// make the columns overflow, so the horizontal check is repeated inside the vertical
			// branch.
			_hScrollBar.Visible = (contentWidth > _listView.Width);
			if(_hScrollBar.Visible)
				_listView.Height -= _hScrollBar.Height;

			_vScrollBar.Visible = (contentHeight > _listView.Height);
			if(_vScrollBar.Visible)
			{
				// 垂直捲軸會影響顯示可用空間 重新計算
				_listView.Width -= _vScrollBar.Width;
				if(!_hScrollBar.Visible)
				{
					// 若水平捲軸當初沒有出現 判斷是否需顯示捲軸
					_hScrollBar.Visible = (contentWidth > _listView.Width);
					if(_hScrollBar.Visible)
						_listView.Height -= _hScrollBar.Height;
				}

			}

			if(_hScrollBar.Visible)
			{
				// DragBarScale is the visible share of the content in percent, and MaxValue
				// becomes the scroll range plus 2. Example: content 300 wide in a 200-wide view
				// gives 100 - 100*100/300 = 67 with integer division, and MaxValue 300 - 200 + 2 =
				// 102.
				_hScrollBar.MaxValue = contentWidth;

				if(_hScrollBar.MaxValue >= _listView.Width)
				{
					_hScrollBar.DragBarScale = 100 - (_hScrollBar.MaxValue - _listView.Width) * 100 / _hScrollBar.MaxValue;
					_hScrollBar.MaxValue -=  _listView.Width;
					_hScrollBar.MaxValue += 2;
				}
				else
				{
					_hScrollBar.MaxValue = 0;
					_hScrollBar.DragBarScale = 100;
				}

				if(_hScrollBar.MaxValue < 0)
					_hScrollBar.MaxValue = 0;

				// Keeps the current position inside the new range when the range shrinks.
				if(_hScrollBar.Value > _hScrollBar.MaxValue)
					_hScrollBar.Value =  _hScrollBar.MaxValue;

				// The bar sits below the list view and is only as wide as it, so it does not
				// overlap the vertical bar.
				_hScrollBar.Left = 0;
				_hScrollBar.Top = _listView.Height;
				_hScrollBar.Width = _listView.Width;
				if(_hScrollBar.Width <= 0)
					_hScrollBar.Visible = false;
			}
			else
			{
				// A hidden bar is reset, so the content is shown from its start.
				_hScrollBar.Value = 0;
				_hScrollBar.DragBarScale = 100;
				_hScrollBar.MaxValue = 0;
			}

			if(_vScrollBar.Visible)
			{
				// Same calculation as for the horizontal bar, using heights.
				_vScrollBar.MaxValue = contentHeight;

				if(_vScrollBar.MaxValue >= _listView.Height)
				{
					_vScrollBar.DragBarScale = 100 - (_vScrollBar.MaxValue - _listView.Height) * 100 / _vScrollBar.MaxValue;
					_vScrollBar.MaxValue -= _listView.Height;
					_vScrollBar.MaxValue += 2;
				}
				else
				{
					_vScrollBar.MaxValue = 0;
					_vScrollBar.DragBarScale = 100;
				}

				if(_vScrollBar.MaxValue < 0)
					_vScrollBar.MaxValue = 0;

				if(_vScrollBar.Value > _vScrollBar.MaxValue)
					_vScrollBar.Value =  _vScrollBar.MaxValue;

				// Placed to the right of the list view and only as tall as it, which leaves the
				// corner empty when both bars show.
				_vScrollBar.Left = _listView.Width;
				_vScrollBar.Top = 0;
				_vScrollBar.Height = _listView.Height;
				if(_vScrollBar.Height <= 0)
					_vScrollBar.Visible = false;
			}
			else
			{
				_vScrollBar.Value = 0;
				_vScrollBar.DragBarScale = 100;
				_vScrollBar.MaxValue = 0;
			}

			//改以設計期限制固定灰色
			_listView.LineColor = Color.FromArgb(128, 128, 128);
			_listView.BackColor = Color.FromArgb(204, 204, 204);
			_listView.ContentBackColor = Color.FromArgb(204, 204, 204);
			// The fixed title area uses the configured title row background.
			_listView.FixedBackColor = PropDataSampling.TitleRowColor.BackColor;

																									  
			// Fills the whole control first, so areas the list view and bars do not cover, such as
			// the corner between the bars, show the same grey.
			Brush brush = new SolidBrush(Color.FromArgb(204, 204, 204));
			graphics.FillRectangle(brush, 0, 0, Width, Height);
			brush.Dispose();

			// Drawn in layers: the list view, then the bars, then the border on top.
			_listView.Paint(graphics);
			_hScrollBar.Paint(graphics);
			_vScrollBar.Paint(graphics);

			// Draw Border
			graphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1 );
			PropBorder.Paint (graphics, this, new Point(0, 0));

			#endregion
		}


		protected override void OnDisplayColorDepthChanged ()
		{
			base.OnDisplayColorDepthChanged ();
			// Stored colors are converted in place for the current ColorType, so the property
			// keeps the converted values.
			_sampling.TitleRowColor.BackColor = ImageProcess.ColorConvert( _sampling.TitleRowColor.BackColor, ColorType);
			_sampling.TitleRowColor.ForeColor = ImageProcess.ColorConvert( _sampling.TitleRowColor.ForeColor, ColorType);
			_sampling.SelectRowColor.BackColor = ImageProcess.ColorConvert( _sampling.SelectRowColor.BackColor, ColorType);
			_sampling.SelectRowColor.ForeColor = ImageProcess.ColorConvert( _sampling.SelectRowColor.ForeColor, ColorType);

			foreach(SamplingColumnStructure samplingColumn in this.PropDataSampling.ColumnStructure)
			{
				samplingColumn.ColumnColor.BackColor = ImageProcess.ColorConvert ( samplingColumn.ColumnColor.BackColor, ColorType);
				samplingColumn.ColumnColor.ForeColor = ImageProcess.ColorConvert ( samplingColumn.ColumnColor.ForeColor, ColorType);
			}
		}

		protected override void OnCreateLanguage (int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage(newIndex, refIndex, fontName);

			if(refIndex >= 0)
			{ 
				// A new language gets the reference language's font size and style with the given
				// font name, and each column's title text is copied into it.
				PropFonts.Fonts[newIndex] = new Font(fontName,PropFonts.Fonts[refIndex].Size, PropFonts.Fonts[refIndex].Style);

				foreach(SamplingColumnStructure samplingColumn in this.PropDataSampling.ColumnStructure)
				{
					samplingColumn.TitleRow.Text[newIndex] = samplingColumn.TitleRow.Text[refIndex];
				}
			}
			else
			{
				// With no reference language, only a 12-point font is set and column titles are
				// left as they are.
				PropFonts.Fonts[newIndex] = new Font(fontName, 12);
			}
		}
		

		public Stream GetXml()
		{
			// Returns the embedded XML resource for this component; GetManifestResourceStream
			// returns null when no resource has that name.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DataSamplingView.DataSamplingViewXml.xml");
		}



		private void _listView_ColumnsWidthChange(object sender, int colIndex)
		{
			// Events whose index falls outside the column structure are ignored.
			if(colIndex < 0 || colIndex >= PropDataSampling.ColumnStructure.Count)
				return;

			SamplingColumnStructure samplingColumn = (SamplingColumnStructure)PropDataSampling.ColumnStructure[colIndex];
			// Stores the width the list view now reports; Paint rebuilds columns from FieldWidth,
			// so the drag is kept.
			samplingColumn.FieldWidth = _listView.GetColumnWidth(colIndex);
		}

		private void _listView_CustomCellDraw(object sender, CustomCellDrawEventArgs e)
		{
			#region 實作

			// Cells past the configured columns get no custom drawing.
			if(e.ColIndex >= PropDataSampling.ColumnStructure.Count)
				return;
			

			SamplingColumnStructure samplingColumn = (SamplingColumnStructure)PropDataSampling.ColumnStructure[e.ColIndex];

			int languageIndex = this.GetLanguageIndex();
			
			StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			sf.FormatFlags |=  StringFormatFlags.NoFontFallback |  StringFormatFlags.NoWrap;
			sf.LineAlignment = StringAlignment.Center;

			// Row 0 is the title row: the column's title in the current language, centered over
			// the fixed background set in Paint.
			if(e.RowIndex == 0)
			{
				string drawstring = samplingColumn.TitleRow.Text[languageIndex];
				
				sf.Alignment = StringAlignment.Center;
				
				Brush brush = new SolidBrush(PropDataSampling.TitleRowColor.ForeColor);

				e.Graphics.DrawString(drawstring, PropFonts.Fonts[languageIndex], brush, e.DrawRectangle, sf);

				brush.Dispose();
				return;
			}


			Brush fontBrush = null ;
			// Row 4 previews a selected row using the select row colors; other rows use the
			// column's own colors.
			if(e.RowIndex == 4)
			{
				fontBrush = new SolidBrush(PropDataSampling.SelectRowColor.BackColor);
				e.Graphics.FillRectangle(fontBrush, e.DrawRectangle);
				fontBrush.Dispose();

				fontBrush = new SolidBrush(PropDataSampling.SelectRowColor.ForeColor);
			}
			else
			{
				fontBrush = new SolidBrush(samplingColumn.ColumnColor.BackColor);
				e.Graphics.FillRectangle(fontBrush, e.DrawRectangle);
				fontBrush.Dispose();
				fontBrush = new SolidBrush(samplingColumn.ColumnColor.ForeColor);
			}

			string drawData = "";

			Rectangle testRect = e.DrawRectangle;
			// Chooses the placeholder for the column type; any other type draws an empty string.
			switch(samplingColumn.FieldType)
			{
				case ColumnType.Time:
					// The enum value is used directly as the table index, so format value 0 shows
					// None.
					drawData = _TimeFormat[(int)samplingColumn.TimeFormat];
					sf.Alignment = StringAlignment.Center;
					break;

				case ColumnType.Date:
					drawData = _DateFormat[(int)samplingColumn.DateFormat];
					sf.Alignment = StringAlignment.Center;
					break;
				
				case ColumnType.DataSampling:
					// Data format 0 shows the number pattern with a decimal point placed by
					// DotSite, and other formats show the plain pattern; both are right-aligned.
					if((int)samplingColumn.DataFormat == 0)
					{
						drawData = GetDotText("####", samplingColumn.DotSite);
					}
					else	//shifting
					{
						drawData = "####";
					}
					sf.Alignment = StringAlignment.Far;
					break;

				default:
					break;
			}

			e.Graphics.DrawString(
				drawData, 
				PropFonts.Fonts[languageIndex], 
				fontBrush, 
				testRect, 
				sf);

			// Each branch above creates its own foreground brush, and it is released here after
			// the text is drawn.
			fontBrush.Dispose();

			#endregion
		}
	}
}
