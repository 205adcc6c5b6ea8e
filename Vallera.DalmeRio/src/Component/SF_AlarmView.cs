/*
 * Provides the alarm list component, which keeps column definitions, view content and title
 * settings and persists them after the base component data. Paint draws a sample table through a
 * list view part and two scroll bar parts. Each call rebuilds the columns from the field list plus
 * five fixed rows and decides which scroll bars are needed. The list view calls back into
 * _listView_CustomCellDraw to draw cell contents, and into _listView_ColumnsWidthChange so that
 * dragged column widths are stored in the fields. Level icons come from image lists that are
 * loaded once per color mode and shared by all instances.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Design;
using System.Collections;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component.Part;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Command;
using Vallera.DalmeRio.UI;

namespace Vallera.DalmeRio.Component
{
	public class SF_AlarmView : SF_Component, IAttributeXml
	{
		private Prop_View _propview = new Prop_View();
		private Prop_Font _propfont = new Prop_Font();

		/// <summary>
		/// Sample date and time patterns shown as text in date and time cells, chosen by
		/// PropViewContent.DateFormat and TimeFormat used as indexes.
		/// </summary>
		private string[] _DateFormat = new string[] {"yyyy/mm/dd", "dd/mm/yyyy", "mm/dd/yyyy"};
		private string[] _TimeFormat = new string[] {"hh:mm", "hh:mm:ss"};

		/// <summary>
		/// Sample caption texts for body rows 1 to 4; row r shows entry r-1.
		/// </summary>
		private string[] _MessageString = new string[] {"Message" , "Worn" , "Error" , "Select"};

		/// <summary>
		/// These are static, so each list is built once on first use and shared by every instance.
		/// _iconSize also sets the minimum row height in Paint.
		/// </summary>
		static private ImageList _grayImageList	= null;
		static private ImageList _colorImageList	= null;
		static private Size _iconSize				= new Size(16, 16);

		private const int VERSION	= 1000;

		private SF_ScrollBarPart	_vScrollBar;
		private SF_ScrollBarPart	_hScrollBar;
		private SF_ListViewPart		_listView;

		/// <summary>
		/// Holds Prop_Field items in column order; index i is list view column i for painting, cell
		/// drawing and width changes.
		/// </summary>
		private Prop_AlarmViewContent	_propViewContent;
		private ArrayList				_propFields;

		private Prop_TitleText			_propTitleText;

		ListViewDesignEditHandler		_mouseHandler;

		#region property
		public SF_ScrollBarPart VScrollBar
		{
			get {return _vScrollBar;}
		}

		public SF_ScrollBarPart HScrollBar
		{
			get {return _hScrollBar;}
		}

		public SF_ListViewPart ListView
		{
			get {return _listView;}
		}

		public Prop_AlarmViewContent PropViewContent
		{
			get {return _propViewContent;}
			set {_propViewContent = value;}
		}

		public ArrayList	PropFields
		{
			get {return _propFields;}
			set {_propFields = value;}
		}

		public Prop_TitleText	PropTitleText
		{
			get {return _propTitleText;}
			set {_propTitleText = value;}
		}
		#endregion

		/// <summary>
		/// Used both as the width of the level column and as the thickness of both scroll bars.
		/// </summary>
		private const int BarWidth = 20;
		/// <summary>
		/// Starts with six default columns: level icon, order, caption, action date, action time
		/// and elapsed time. Each column has the same header text in every language slot. The
		/// horizontal bar's MaxValue taken from Width is only a starting value, because Paint
		/// recomputes both bars.
		/// </summary>
		public SF_AlarmView()
		{
			_propViewContent = new Prop_AlarmViewContent();
			_propTitleText	 = new Prop_TitleText();
			_propFields		 = new ArrayList();

			PropBorder.BorderStyle = 1; // rectangle

			Prop_Field	field;
			field			= new Prop_Field();
			field.FieldType	= FieldType.Level;
			field.Width		= BarWidth;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "";
			}
			_propFields.Add(field);

			field			= new Prop_Field();
			field.FieldType	= FieldType.Order;
			field.Width		= 50;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "no.";
			}
			_propFields.Add(field);

			field			= new Prop_Field();
			field.FieldType	= FieldType.Caption;
			field.Width		= 100;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "Caption";
			}
			_propFields.Add(field);

			field			= new Prop_Field();
			field.FieldType	= FieldType.ActionDate;
			field.Width		= 100;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "Date";
			}
			_propFields.Add(field);

			field			= new Prop_Field();
			field.FieldType	= FieldType.ActionTime;
			field.Width		= 100;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "Time";
			}
			_propFields.Add(field);

			field			= new Prop_Field();
			field.FieldType	= FieldType.ElapsedTime;
			field.Width		= 100;
			for(int i = 0; i < field.Text.Text.Length; ++i)
			{
				field.Text.Text[i]	= "Elapsed";
			}
			_propFields.Add(field);

			_vScrollBar			= new SF_ScrollBarPart(this);
			_vScrollBar.ScrollStyle	= 1;
			_vScrollBar.Value	= 0;

			_hScrollBar			= new SF_ScrollBarPart(this);
			_hScrollBar.ScrollStyle	= 0;
			_hScrollBar.MaxValue	= this.Width;
			_hScrollBar.Value	= 0;

			// The list view shares the two bars and hands cell drawing and column width changes
			// back to this component through the two handlers.
			_listView			= new SF_ListViewPart(this);
			_listView.HScrollBar = _hScrollBar;
			_listView.VScrollBar = _vScrollBar;
			_listView.CustomCellDraw	+= new SF_ListViewPart.CustomCellDrawEventHandler(_listView_CustomCellDraw);
			_listView.ColumnsWidthChange	+= new SF_ListViewPart.ColumnsWidthChangeEventHandler(_listView_ColumnsWidthChange);
		}

		#region override method
		/// <summary>
		/// Created on first request around the list view and reused after that.
		/// </summary>
		public override Design.IDesignEditHandler DesignEditHandler
		{
			get
			{
				if(_mouseHandler == null)
				{
					_mouseHandler = new ListViewDesignEditHandler(_listView);
				}

				return _mouseHandler;
			}
		}

		/// <summary>
		/// Writes 2000 as a version marker, then content, title, field count and each field;
		/// OnLoadFromStream reads them back in this same order.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			writer.Write(2000);
			_propViewContent.SaveToStream(writer, args);
			_propTitleText.SaveToStream(writer, args);
			writer.Write(_propFields.Count);
			foreach(Prop_Field field in _propFields)
			{
				field.SaveToStream(writer, args);
			}
		}

		/// <summary>
		/// The field list is replaced rather than extended, so the six constructor defaults do not
		/// remain after a load.
		/// </summary>
		protected override void OnLoadFromStream (PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			int version = reader.ReadInt32();
			_propViewContent.LoadFromStream(reader, args);
			_propTitleText.LoadFromStream(reader, args);
			int count = reader.ReadInt32();
			_propFields = new ArrayList();
			for(int i = 0; i < count; ++i)
			{
				Prop_Field field	= new Prop_Field();
				field.LoadFromStream(reader, args);
				_propFields.Add(field);
			}
		}
		#region image loader

		/// <summary>
		/// Returns the gray icon list when ColorType is Gray_4 and the color list otherwise. On
		/// first use it loads three level bitmaps from embedded resources, with magenta treated as
		/// transparent.
		/// </summary>
		private ImageList GetGradeImage()
		{			
			if (ColorType == HmiColorType.Gray_4)
			{
				if(_grayImageList == null)
				{
					_grayImageList = new ImageList();
					_grayImageList.ImageSize	= _iconSize;
					_grayImageList.TransparentColor = Color.Magenta;

					Bitmap bitmap;

					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Gray.AlarmLevel1.bmp"));
					_grayImageList.Images.Add(bitmap);
					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Gray.AlarmLevel2.bmp"));
					_grayImageList.Images.Add(bitmap);
					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Gray.AlarmLevel3.bmp"));
					_grayImageList.Images.Add(bitmap);
				}

				return _grayImageList;
			}
			else
			{
				if(_colorImageList == null)
				{
					_colorImageList = new ImageList();
					_colorImageList.ImageSize	= _iconSize;
					_colorImageList.TransparentColor = Color.Magenta;
					
					Bitmap bitmap;

					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Color.AlarmLevel1.bmp"));
					_colorImageList.Images.Add(bitmap);
					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Color.AlarmLevel2.bmp"));
					_colorImageList.Images.Add(bitmap);
					bitmap	= (Bitmap)Image.FromStream(
						this.GetType().Assembly.
						GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.Picture.Color.AlarmLevel3.bmp"));
					_colorImageList.Images.Add(bitmap);
				}

				return _colorImageList;
			}
		}
		#endregion

		public override void GetDragger(ArrayList list)
		{
			base.GetDragger (list);
		}

		public override string GetDefaultName()
		{
			return "AlarmView";
		}

		public override void Refresh()
		{
			base.Refresh ();
		}

		/// <summary>
		/// Row height is the height of "0" in the current language's content font plus 6, but no
		/// less than the 16-pixel icon. Example: a 300x100 view with the default columns (470 wide)
		/// and rows of 20 (100 high). Because 470 &gt; 300, the horizontal bar appears and the list
		/// shrinks to 80 high. Because 100 &gt; 80, the vertical bar appears and the list shrinks
		/// to 280 wide.
		/// </summary>
		public override void Paint(DrawingEventArgs e)
		{
			int				viewIndex	= 0;
			Graphics		graphics = e.Graphics;

			StringFormat	format = (StringFormat)StringFormat.GenericTypographic.Clone();
			format.FormatFlags |= StringFormatFlags.NoWrap;
			// Without a designer host, language slot 0 is used.
			if(DesignerHost != null)
			{
				viewIndex	= DesignerHost.Project.LangIndex;
			}

			SizeF		size = graphics.MeasureString("0", _propViewContent.Fonts.Fonts[viewIndex], int.MaxValue, format);

			size.Height += 6;

			if(_iconSize.Height > size.Height)
				size.Height = _iconSize.Height;

			
			int iWidth		= 0;
			// One header row plus four sample rows.
			int iRowCount	= 5;
			int iRowHeight	= 0;
			_listView.Left	= 0;
			_listView.Top	= 0;
			_listView.Width = this.Width;
			_listView.Height = this.Height;

			_listView.ClearColumn();
			_listView.ClearRow();

			foreach(Prop_Field fd in _propFields)
			{
				iWidth			+= fd.Width;
				_listView.AddColumn(fd.Width);
			}

			for(int i = 0; i < iRowCount; ++i)
			{
				iRowHeight		+= (int)size.Height;
				_listView.AddRow((int)size.Height);
			}

			_hScrollBar.Height	= BarWidth;
			_vScrollBar.Width	= BarWidth;

			_hScrollBar.Visible	= iWidth > _listView.Width;
			if(_hScrollBar.Visible)
			{
				_listView.Height-= _hScrollBar.Height;
			}

			// The vertical test uses the height already reduced by the horizontal bar. If only the
			// vertical bar appears, the narrower list may now overflow sideways, so the horizontal
			// test is repeated.
			_vScrollBar.Visible	= iRowHeight > _listView.Height;
			if(_vScrollBar.Visible)
			{
				_listView.Width-= _vScrollBar.Width;
				if(!_hScrollBar.Visible)
				{
					_hScrollBar.Visible	= iWidth > _listView.Width;
					if(_hScrollBar.Visible)
					{
						_listView.Height-= _hScrollBar.Height;
					}
				}
			}

			// DragBarScale is the visible share in percent, and MaxValue becomes the scroll range
			// plus 2. In the example: 100 - (470-280)*100/470 = 100 - 40 = 60 percent, and
			// MaxValue = 190 + 2 = 192.
			if(_hScrollBar.Visible)
			{
				_hScrollBar.MaxValue	= iWidth;	
				if(_hScrollBar.MaxValue >= _listView.Width)
				{
					_hScrollBar.DragBarScale	= 100 - (_hScrollBar.MaxValue - _listView.Width) * 100 / _hScrollBar.MaxValue;
					_hScrollBar.MaxValue		-= _listView.Width;
					_hScrollBar.MaxValue		+= 2;
				}
				else
				{
					_hScrollBar.MaxValue		= 0;
					_hScrollBar.DragBarScale	= 100;
				}

				if(_hScrollBar.MaxValue < 0)
					_hScrollBar.MaxValue		= 0;
				// Clamps the position so a shrunk range does not leave it past the end.
				if(_hScrollBar.Value > _hScrollBar.MaxValue)
					_hScrollBar.Value			= _hScrollBar.MaxValue;

				// The bar sits directly below the list and spans its width; a width of zero or
				// less hides it.
				_hScrollBar.Left				= 0;
				_hScrollBar.Top					= _listView.Height;
				_hScrollBar.Width				= _listView.Width;

				if(_hScrollBar.Width <= 0)
					_hScrollBar.Visible			= false;
			}
			else
			{
				_hScrollBar.Value				= 0;
				_hScrollBar.DragBarScale		= 100;
				_hScrollBar.MaxValue			= 0;
			}

			// Same scheme vertically: in the example, 100 - 20*100/100 = 80 percent and MaxValue =
			// 20 + 2 = 22. The bar sits to the right of the list.
			if(_vScrollBar.Visible)
			{
				_vScrollBar.MaxValue	= iRowHeight;	

				if(_vScrollBar.MaxValue >= _listView.Height)
				{
					_vScrollBar.DragBarScale= 100 - (_vScrollBar.MaxValue - _listView.Height) * 100 / _vScrollBar.MaxValue;
					_vScrollBar.MaxValue	-= _listView.Height;
					_vScrollBar.MaxValue	+= 2;
				}
				else
				{
					_vScrollBar.MaxValue	= 0;
					_vScrollBar.DragBarScale= 100;
				}

				if(_vScrollBar.MaxValue < 0)
					_vScrollBar.MaxValue	= 0;
				if(_vScrollBar.Value > _vScrollBar.MaxValue)
					_vScrollBar.Value		= _vScrollBar.MaxValue;

				_vScrollBar.Left			= _listView.Width;
				_vScrollBar.Top				= 0;
				_vScrollBar.Height			= _listView.Height;
				if(_vScrollBar.Height <= 0)
					_vScrollBar.Visible		= false;
			}
			else
			{
				_vScrollBar.Value			= 0;
				_vScrollBar.DragBarScale	= 100;
				_vScrollBar.MaxValue		= 0;
			}
			
			// Each LineStyle bit is tested on its own, so horizontal and vertical lines can both
			// be on.
			_listView.LineColor				= this.PropViewContent.LineColor;
			_listView.BackColor				= Color.FromArgb(204, 204, 204);
			_listView.ContentBackColor		= _propViewContent.TextBrush.ForeColor;
			_listView.FixedBackColor		= _propTitleText._propBrush.ForeColor;
			_listView.ShowHoriLine			= (PropViewContent.LineStyle & LineStyle.Horizontal) == LineStyle.Horizontal;
			_listView.ShowVertLine			= (PropViewContent.LineStyle & LineStyle.Vertical) == LineStyle.Vertical;

			Brush _brush = new SolidBrush(Color.FromArgb(204, 204, 204));

			//背景
			graphics.FillRectangle(_brush, 0,0, this.Width , this.Height);
			_brush.Dispose();

			// Order matters: the list first, then the bars over it, then the black outline and
			// finally the border style.
			_listView.Paint(graphics);
			_hScrollBar.Paint(graphics);
			_vScrollBar.Paint(graphics);

			graphics.DrawRectangle(Pens.Black, 0,  0, Width -1, this.Height - 1);
			PropBorder.Paint(graphics, this, new Point(0 , 0));
		}

		/// <summary>
		/// Converts every stored color to the new color depth, including each entry of the
		/// ForeColor array used for body rows.
		/// </summary>
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			PropViewContent.LineColor			= ImageProcess.ColorConvert(PropViewContent.LineColor, ColorType);
			PropViewContent.SelectBackColor		= ImageProcess.ColorConvert(PropViewContent.SelectBackColor, ColorType);
			PropViewContent.SelectForeColor		= ImageProcess.ColorConvert(PropViewContent.SelectForeColor, ColorType);
			PropViewContent.TextBrush.BackColor	= ImageProcess.ColorConvert(PropViewContent.TextBrush.BackColor, ColorType);
			PropViewContent.TextBrush.ForeColor	= ImageProcess.ColorConvert(PropViewContent.TextBrush.ForeColor, ColorType);
			PropTitleText._foreColor				= ImageProcess.ColorConvert(PropTitleText._foreColor, ColorType);
			PropTitleText._propBrush.ForeColor		= ImageProcess.ColorConvert(PropTitleText._propBrush.ForeColor, ColorType);
			for(int i = 0; i < PropViewContent.ForeColor.Length; i++)
			{
				PropViewContent.ForeColor[i]	= ImageProcess.ColorConvert(PropViewContent.ForeColor[i], ColorType);
			}

		}

		/// <summary>
		/// Fills the font and header slots for a new language. With a reference language, fonts
		/// keep its size and style under the new font name, and field headers are copied. With
		/// refIndex below 0, both fonts become 12-point in the new font and headers are left
		/// untouched.
		/// </summary>
		protected override void OnCreateLanguage(int newIndex, int refIndex, string fontName)
		{
			base.OnCreateLanguage (newIndex, refIndex, fontName);
			if(refIndex >= 0)
			{
				_propTitleText._propFonts.Fonts[newIndex]	= new Font(fontName, 
																	_propTitleText._propFonts.Fonts[refIndex].Size, 
																	_propTitleText._propFonts.Fonts[refIndex].Style);
				
				_propViewContent.Fonts.Fonts[newIndex]		= new Font(fontName,
																	_propViewContent.Fonts.Fonts[refIndex].Size,
																	_propViewContent.Fonts.Fonts[refIndex].Style);
				foreach(Prop_Field fd in _propFields)
				{
					fd.Text.Text[newIndex]	= fd.Text.Text[refIndex];
				}
			}
			else
			{
				_propTitleText._propFonts.Fonts[newIndex]	= new Font(fontName, 12);
				_propViewContent.Fonts.Fonts[newIndex]		= new Font(fontName, 12);
			}
		}
		#endregion

		#region IAttributeXml ∑脟狠
		/// <summary>
		/// Returns the embedded attribute XML resource stream for this component.
		/// </summary>
		public Stream GetXml()
		{
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_AlarmView.AlarmViewXml.xml");
		}
		#endregion

		#region event method
		/// <summary>
		/// Row 0 is the header: the field's text for the current language, centered, in the title
		/// fore color and the content font. Body rows are colored by row. Row 2 uses ForeColor[1]
		/// and row 3 uses ForeColor[2]. Row 4 is shown as selected, with SelectBackColor filled
		/// behind SelectForeColor text. All other rows use ForeColor[0].
		/// </summary>
		private void _listView_CustomCellDraw(object sender, CustomCellDrawEventArgs e)
		{
			if(PropFields.Count < e.ColIndex)
			{
				return;
			}
			int				viewIndex		= 0;
			StringFormat	format			= (StringFormat)StringFormat.GenericTypographic.Clone();
			Prop_Field		field			= (Prop_Field)PropFields[e.ColIndex];

			format.FormatFlags 				|= StringFormatFlags.NoFontFallback | StringFormatFlags.NoWrap;
			if(DesignerHost != null)
			{
				viewIndex					= DesignerHost.Project.LangIndex;
			}

			if(e.RowIndex == 0)
			{
				string text							= "";

				text								= field.Text.Text[viewIndex];
				format.LineAlignment				= StringAlignment.Center;
				format.Alignment					= StringAlignment.Center;
				Brush brush							= new SolidBrush( _propTitleText._foreColor);
				e.Graphics.DrawString(  text, 
										PropViewContent.Fonts.Fonts[viewIndex], 
										brush, 
										e.DrawRectangle, 
										format);
				brush.Dispose();
			}
			else
			{
				Brush brush		= null;
				Rectangle rect	= e.DrawRectangle;
				// Body text is indented by 2 pixels; the level and order cases draw from the
				// cell's own rectangle instead.
				rect.X			+= 2; 

				switch(e.RowIndex)
				{
					case 2:
						brush	= new SolidBrush(PropViewContent.ForeColor[1]);
						break;
					case 3:
						brush	= new SolidBrush(PropViewContent.ForeColor[2]);
						break;
					case 4:
					{
						SolidBrush backBrush				= new SolidBrush(PropViewContent.SelectBackColor);
						brush								= new SolidBrush(PropViewContent.SelectForeColor);
						e.Graphics.FillRectangle(backBrush, e.DrawRectangle);
					}
						break;
					default:
						brush	= new SolidBrush(PropViewContent.ForeColor[0]);
						break;
				}
				format.LineAlignment = StringAlignment.Center;
				// Content depends on the column kind: captions show the row's sample message, date
				// and time columns show the selected pattern text, and order shows the row number.
				switch(field.FieldType)
				{
					case FieldType.Caption:
						if(e.RowIndex >= 1 && e.RowIndex <= _MessageString.Length)
								e.Graphics.DrawString(  _MessageString[e.RowIndex - 1], 
														PropViewContent.Fonts.Fonts[viewIndex],
														brush, 
														rect, 
														format);
						break;
					case FieldType.ActionDate:
								e.Graphics.DrawString(  _DateFormat[PropViewContent.DateFormat], 
														PropViewContent.Fonts.Fonts[viewIndex],
														brush, 
														rect, 
														format);
						break;
					case FieldType.ActionTime:
					case FieldType.ElapsedTime:
								e.Graphics.DrawString(  _TimeFormat[PropViewContent.TimeFormat], 
														PropViewContent.Fonts.Fonts[viewIndex],
														brush, 
														rect, 
														format);
						break;
					case FieldType.Level:
					{
						ImageList	imageList	= GetGradeImage();
						int			iIndex		= 0;
						// Rows 1 to 3 show level icons 0 to 2, and any other row uses icon 0. The
						// icon is centered in the cell, e.g. a 16x16 icon in a 20-wide cell
						// starting at x=0 lands at x = 10 - 8 = 2.
						if(e.RowIndex >=1 && e.RowIndex <= 3)
						{
							iIndex				= e.RowIndex - 1;
						}

						rect					= e.DrawRectangle;
						rect.Width				= imageList.ImageSize.Width;
						rect.Height				= imageList.ImageSize.Height;
						rect.X					= e.DrawRectangle.X + e.DrawRectangle.Width / 2 - rect.Width / 2;
						rect.Y					= e.DrawRectangle.Y + e.DrawRectangle.Height / 2 - rect.Height / 2;

						e.Graphics.DrawImage( imageList.Images[iIndex] , rect , 0 , 0 , imageList.ImageSize.Width , imageList.ImageSize.Height , GraphicsUnit.Pixel);
					}
						break;
					case FieldType.Order:
						format.Alignment	= StringAlignment.Center;
						e.Graphics.DrawString(  e.RowIndex.ToString(), 
							PropViewContent.Fonts.Fonts[viewIndex],
							brush, 
							e.DrawRectangle, 
							format);
						break;
					case FieldType.RestoreDate:
								e.Graphics.DrawString(  _DateFormat[PropViewContent.DateFormat], 
														PropViewContent.Fonts.Fonts[viewIndex],
														brush, 
														rect, 
														format);
						break;
					case FieldType.RestoreTime:
								e.Graphics.DrawString(  _TimeFormat[PropViewContent.TimeFormat], 
														PropViewContent.Fonts.Fonts[viewIndex],
														brush, 
														rect, 
														format);
						break;
				}
				
				brush.Dispose();
			}
		}

		/// <summary>
		/// Copies a dragged column's new width into its field so it is saved with the component;
		/// indexes outside the field list are ignored.
		/// </summary>
		private void _listView_ColumnsWidthChange(object sender, int colIndex)
		{
			if(colIndex < 0 || colIndex >= PropFields.Count)
				return;
			Prop_Field		field			= (Prop_Field)PropFields[colIndex];
			field.Width						= _listView.GetColumnWidth(colIndex);
		}
		#endregion
	}
}
