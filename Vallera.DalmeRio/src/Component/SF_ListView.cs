/*
 * Draws a design-time picture of a list control on a GDI+ surface and saves and loads its view and
 * font settings. Paint stores the caller's Graphics in _g, and DrawView then fills the background,
 * works out the total column width, the row size and the visible area, and draws cell backgrounds
 * and contents, two passes of grid lines, raised cells, the outer border and the scroll bars, in
 * that order. Every drawing and measuring helper goes through _g, so none of them can run until
 * Paint has set it. Rows are laid out at a pitch of the rounded cell text height plus 4. Saving
 * writes a version number ahead of the properties, and loading uses it to choose between a
 * single-font layout and a per-language font layout.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Vallera.DalmeRio.Property;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 实现了列表框的功能，各列不可以编辑，单元格中只支持文本和图象的显示
	/// </summary>
	public class SF_ListView : SF_Component
	{
		#region 变量定义区
		/// <summary>
		/// 滚动条的单位宽度或高度
		/// </summary>
		private const int BarWidth = 18;
		/// <summary>
		/// GDI对象
		/// </summary>
		private Graphics _g = null;
		/// <summary>
		/// 画列表特有的属性对象
		/// </summary>
		private Prop_View m_propview;
		/// <summary>
		/// Holds one font per project language; GetLanguageIndex picks the entry used for every
		/// measurement and every string drawn.
		/// </summary>
		private Prop_MultiFont m_propfonts;
	    /// <summary>
	    /// 列表控件的单行行高
	    /// 原本为私有变量，由于需要为动态数据源部件进行处理，改为公有的属性字段
	    /// </summary>
	    public int RowHeight = -1;
		/// <summary>
		/// 当列表中有图象时，列表的最小行高
		/// </summary>
		private int _MinColumnHeight = -1;
		#endregion
		#region 接口实现区
		/// <summary>
		/// 构造函数
		/// </summary>
		public SF_ListView()
		{
			// Both property holders are created here, so a new component can be painted or saved
			// before anything is assigned to PropView or PropFonts.
			m_propview = new Prop_View();
			m_propfonts = new Prop_MultiFont();
		}
		/// <summary>
		/// The write order is base state, version marker, view properties, fonts; OnLoadFromStream
		/// reads in exactly this order, so the two methods must change together.
		/// </summary>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream (writer, args);
			// 2001 marks the multi-font layout; a reader that sees 2000 expects a single Prop_Font
			// in its place.
			writer.Write(2001);
			m_propview.SaveToStream((PersistentWriter)writer,args);
			m_propfonts.SaveToStream((PersistentWriter)writer,(PersistentArgs)args);
		}

		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			
			base.OnLoadFromStream (reader, (ComponentPersistentArgs)args);
			// Any version other than 2000 is read as the multi-font layout.
			int ver = reader.ReadInt32();
			m_propview.LoadFromStream(reader,args);
			if(ver == 2000)
			{
				// Older streams hold one font, which is read on its own and then converted into
				// the multi-font holder by FromPropFont.
				Prop_Font fontprop = new Prop_Font();
				fontprop.LoadFromStream(reader,(PersistentArgs)args);
				m_propfonts.FromPropFont(fontprop);
			}
			else
				m_propfonts.LoadFromStream(reader,(PersistentArgs)args);

		}
		/// <summary>
		/// 定制特有属性
		/// </summary>
		public Prop_View PropView
		{
			get {return m_propview;}
			set {m_propview = value;}
		}
		//Multiple Language This Property Must Add To Avoid Having No SetMethod
		public Prop_MultiFont PropFonts
		{
			get {return m_propfonts;}
			set {m_propfonts = value;}
		}
		/// <summary>
		/// Exposes the fixed 18-pixel thickness that DrawView uses for both scroll bars.
		/// </summary>
		public int ScrollBarWidth
		{
			get{return BarWidth;}
		}
		/// <summary>
		/// With no designer host this returns 0, so the first font in m_propfonts.Fonts is used.
		/// </summary>
		private int GetLanguageIndex()
		{
			if(DesignerHost!=null)
				return DesignerHost.Project.LangIndex;
			return 0;
		}
		

		#endregion
		#region 类私有函数
		/// <summary>
		/// 绘制各式滚动条的凸起部分
		/// </summary>
		/// <param name="p">需要画的区域的左上角</param>
		/// <param name="solidwidth">凸角宽度</param>
		/// <param name="CBheigth">需要画的区域的高度</param>
		/// <param name="CBwidth">需要画的区域的宽度</param>
		private void DrawLevelUpPart( PointF p, int solidwidth, float CBheigth, float CBwidth, Color color )
		{
			// Fills the top and left bevel bands of a box, each solidwidth thick, with mitred
			// inner corners at the top-right and bottom-left. For example, p (1,1), solidwidth 2
			// and a 17 by 17 box give a strip from y 1 to 3 along the top and from x 1 to 3 down
			// the left. A width of zero or less draws nothing.
			if ( CBwidth <= 0 )
				return;
			// The path runs along the outer top edge, diagonally in at the top-right, along the
			// inner top edge, down the inner left edge, diagonally out to the bottom-left corner,
			// and up the outer left edge.
			GraphicsPath path = new GraphicsPath();
			PointF k,l;
			k = new PointF( p.X, p.Y );
			l = new PointF( p.X + CBwidth, p.Y );
			path.AddLine( k, l );
			k = new PointF( p.X + CBwidth, p.Y );
			l = new PointF( p.X + CBwidth - solidwidth, p.Y + solidwidth );
			path.AddLine( k, l );
			k = new PointF( p.X + CBwidth - solidwidth, p.Y + solidwidth );
			l = new PointF( p.X + solidwidth, p.Y + solidwidth );
			path.AddLine( k, l );
			k = new PointF( p.X + solidwidth, p.Y + solidwidth );
			l = new PointF( p.X + solidwidth, p.Y + CBheigth - solidwidth );
			path.AddLine( k, l );
			k = new PointF( p.X + solidwidth, p.Y + CBheigth - solidwidth );
			l = new PointF( p.X, p.Y + CBheigth );
			path.AddLine( k, l );
			k = new PointF( p.X, p.Y );
			l = new PointF( p.X, p.Y + CBheigth );
			path.AddLine( k, l );
			_g.FillPath( new SolidBrush( color ), path );
		}

		/// <summary>
		/// 绘制各式滚动条的凹进部分
		/// </summary>
		/// <param name="p">需要画的区域的左上角</param>
		/// <param name="solidwidth">凹角宽度</param>
		/// <param name="CBheigth">需要画的区域的高度</param>
		/// <param name="CBwidth">需要画的区域的宽度</param>
		private void DrawLevelDownPart( PointF p, int solidwidth, float CBheigth, float CBwidth, Color color )
		{
			// Mirror of DrawLevelUpPart for the bottom and right bands. Callers draw the up part
			// light and this part dark to make a raised box; DrawFullDownFeel swaps the colours to
			// make the control look sunken.
			if ( CBwidth <= 0 )
				return;
			GraphicsPath path = new GraphicsPath();
			PointF k,l;
			k = new PointF( p.X, p.Y + CBheigth );
			l = new PointF( p.X + CBwidth, p.Y + CBheigth );
			path.AddLine( k, l );

			k = new PointF( p.X, p.Y + CBheigth );
			l = new PointF( p.X + solidwidth, p.Y + CBheigth - solidwidth );
			path.AddLine( k, l );

			k = new PointF( p.X + solidwidth, p.Y + CBheigth - solidwidth );
			l = new PointF( p.X + CBwidth - solidwidth, p.Y + CBheigth - solidwidth );
			path.AddLine( k, l );

			k = new PointF( p.X + CBwidth - solidwidth, p.Y + solidwidth );
			l = new PointF( p.X + CBwidth - solidwidth, p.Y + CBheigth - solidwidth );
			path.AddLine( k, l );

			k = new PointF( p.X + CBwidth - solidwidth, p.Y + solidwidth );
			l = new PointF( p.X + CBwidth, p.Y );
			path.AddLine( k, l );

			k = new PointF( p.X + CBwidth, p.Y );
			l = new PointF( p.X + CBwidth, p.Y + CBheigth );
			path.AddLine( k, l );

			_g.FillPath( new SolidBrush( color ), path );
		}

		/// <summary>
		/// size.Width is the bar thickness and size.Height its length. The bar is painted as a grey
		/// base, a bevelled top button with an outline and up arrow, a white track, a thumb half as
		/// long as the track at its top end, a bevelled bottom button with a down arrow, and a
		/// final outline. For example, size (18, 200) gives 18 by 18 buttons, a 164-pixel track
		/// starting 19 pixels down, and an 18 by 82 thumb.
		/// </summary>
		private void DrawVScrollBar( Point p, Size size ) 
		{
			//绘制滚动条矩形的大小
			int butwidth = size.Width-1;
			//设置几支基本画笔
			Pen pen = new Pen(Color.Black);
			Brush CBbrush = new SolidBrush( Color.FromArgb( 204, 204, 204 ) );
			Brush CBbrush_2 = new SolidBrush( Color.FromArgb( 255, 255, 255 ) );
			//几种立体感颜色
			Color CBcolor_Open = Color.FromArgb( 255, 255, 255 );
			Color CBcolor_Down = Color.FromArgb( 64, 64, 64 );

			_g.FillRectangle( CBbrush, p.X, p.Y, size.Width, size.Height);
			
			Point partOrigin = new Point( p.X+1, p.Y+1 );
			// The button bevel is one pixel inside the bar and Width-1 square, so the black
			// outline drawn next frames it.
			DrawLevelUpPart(partOrigin, 2, butwidth, butwidth, CBcolor_Open );
			DrawLevelDownPart(partOrigin, 2, butwidth, butwidth, CBcolor_Down );
			_g.DrawRectangle(pen, p.X, p.Y, size.Width, size.Width);
			DrawArrow(p,size.Width,ArrowDirection.Up);
			// The track starts one pixel below the top button and is the bar length minus both
			// buttons.
			_g.FillRectangle( CBbrush_2,  p.X, p.Y+size.Width+1,  size.Width, size.Height-size.Width*2  );
			// 按比例将该区域进行缩放
			partOrigin = new Point( p.X, p.Y+size.Width+1 );
			// The thumb is half the track length, using integer division, so an odd track length
			// loses a pixel.
			Size thumbSize = new Size(size.Width,(size.Height-size.Width*2)/2);
			Rectangle thumbRect = new Rectangle(partOrigin, thumbSize);
			_g.FillRectangle( CBbrush,thumbRect);
			_g.DrawRectangle(pen,thumbRect);
			partOrigin = new Point( partOrigin.X+1, partOrigin.Y+1 );
			// The thumb's bevel sits one pixel inside its outline and is one pixel smaller each
			// way.
			DrawLevelUpPart(partOrigin,2,thumbSize.Height-1,thumbSize.Width-1,CBcolor_Open );
			DrawLevelDownPart(partOrigin,2,thumbSize.Height-1,thumbSize.Width-1,CBcolor_Down );

			//绘制滚动条向下按钮部分(view)
			partOrigin = new Point( p.X+1, p.Y+size.Height-size.Width+1 );
			DrawLevelUpPart(partOrigin,2,butwidth,butwidth,CBcolor_Open );
			DrawLevelDownPart(partOrigin,2,butwidth,butwidth,CBcolor_Down );
			_g.DrawRectangle( pen, p.X, p.Y+size.Height-size.Width, size.Width, size.Width);
			partOrigin = new Point(p.X, p.Y+size.Height-size.Width);
			DrawArrow(partOrigin,size.Width,ArrowDirection.Down);
			// The outline is drawn last so it stays on top of the button and thumb bevels.
			_g.DrawRectangle(pen, p.X, p.Y, size.Width, size.Height);
		}

		/// <summary>
		/// Same layout as DrawVScrollBar turned sideways: size.Height is the thickness and
		/// size.Width the length. For example, size (300, 18) gives a 264-pixel track starting 19
		/// pixels in and a 132 by 18 thumb.
		/// </summary>
		private void DrawHScrollBar( Point p, Size size )
		{
			//绘制滚动条矩形的大小
			int butheight = size.Height-1;
			//设置几支基本画笔
			Pen pen = new Pen(Color.Black);
			Brush CBbrush = new SolidBrush( Color.FromArgb( 204, 204, 204 ) );
			Brush CBbrush_2 = new SolidBrush( Color.FromArgb( 255, 255, 255 ) );
			//几种立体感颜色
			Color CBcolor_Open = Color.FromArgb( 255, 255, 255 );
			Color CBcolor_Down = Color.FromArgb( 64, 64, 64 );

			_g.FillRectangle( CBbrush, p.X, p.Y, size.Width, size.Height);

			Point partOrigin = new Point( p.X+1, p.Y+1 );
			DrawLevelUpPart(partOrigin, 2, butheight, butheight, CBcolor_Open );
			DrawLevelDownPart(partOrigin, 2, butheight, butheight, CBcolor_Down );

			_g.DrawRectangle(pen, p.X, p.Y, size.Height, size.Height);
			// The left button uses DrawArrow's Right case, whose triangle has its apex on the
			// left, drawn in a box one pixel larger than the bar thickness.
			DrawArrow(p,size.Height+1,ArrowDirection.Right);

			_g.FillRectangle( CBbrush_2,  p.X+size.Height+1, p.Y,  size.Width-size.Height*2, size.Height );
			// 按比例将该区域进行缩放
			partOrigin = new Point( p.X+size.Height+1, p.Y );
			Size thumbSize = new Size((size.Width-size.Height*2)/2,size.Height);
			Rectangle thumbRect = new Rectangle(partOrigin, thumbSize);
			_g.FillRectangle( CBbrush,thumbRect);
			_g.DrawRectangle(pen,thumbRect);
			partOrigin = new Point( partOrigin.X+1,partOrigin.Y+1);
			DrawLevelUpPart(partOrigin,2,thumbSize.Height-1,thumbSize.Width-1,CBcolor_Open );
			DrawLevelDownPart(partOrigin,2,thumbSize.Height-1,thumbSize.Width-1,CBcolor_Down );

			//绘制滚动条向下按钮部分(view)
			partOrigin = new Point( p.X+size.Width-butheight, p.Y+1 );
			DrawLevelUpPart(partOrigin,2,butheight,butheight,CBcolor_Open );
			DrawLevelDownPart(partOrigin,2,butheight,butheight,CBcolor_Down );

			_g.DrawRectangle(pen,p.X+size.Width-butheight-1,p.Y,size.Height,size.Height);
			partOrigin = new Point(p.X+size.Width-butheight-1, p.Y);
			// The right button uses DrawArrow's Left case, whose triangle has its apex on the
			// right.
			DrawArrow(partOrigin,size.Height+1,ArrowDirection.Left);
			_g.DrawRectangle(pen,p.X,p.Y,size.Width,size.Height);
		}

		/// <summary>
		/// Fills a black triangle inset in a square of side butwidth, with its apex named by the
		/// case. buterr is computed in integer arithmetic before it becomes a float: butwidth 18
		/// gives 36/7 = 5, and the midpoint butwidth/2 is 9. An Up arrow at p with butwidth 18
		/// therefore has its base from (p.X+5, p.Y+13) to (p.X+13, p.Y+13) and its apex at (p.X+9,
		/// p.Y+5).
		/// </summary>
		private void DrawArrow(Point p,int butwidth, ArrowDirection direction)
		{
			GraphicsPath path = new GraphicsPath();
			Brush solidbrush = new SolidBrush(Color.Black);
			float buterr = 2*butwidth/7;
			float buterr2 = 2*butwidth/7;
			PointF k,l;
			switch(direction)
			{
				case ArrowDirection.Up:
					//左下边
					k = new PointF(p.X+buterr, p.Y+(butwidth-buterr2));
					l = new PointF(p.X+butwidth/2, p.Y+buterr2);
					path.AddLine(k,l);
					//右下边
					k = new PointF(p.X+butwidth/2, p.Y+buterr2);
					l = new PointF(p.X+(butwidth-buterr), p.Y+(butwidth-buterr2));
					path.AddLine(k,l);
					//上边
					k = new PointF(p.X+(butwidth-buterr), p.Y+(butwidth-buterr2));
					l = new PointF(p.X+buterr, p.Y+(butwidth-buterr2));
					path.AddLine(k,l);
					break;
				case ArrowDirection.Down:
					//左上边
					k = new PointF(p.X+buterr, p.Y+buterr2);
					l = new PointF(p.X+(butwidth-buterr), p.Y+buterr2);
					path.AddLine(k,l);
					//右上边
					k = new PointF(p.X+(butwidth-buterr), p.Y+buterr2);
					l = new PointF(p.X+butwidth/2, p.Y+(butwidth-buterr2));
					path.AddLine(k,l);
					//下边
					k = new PointF(p.X+butwidth/2, p.Y+(butwidth-buterr2));
					l = new PointF(p.X+buterr, p.Y+buterr2);
					path.AddLine(k,l);
					break;
				case ArrowDirection.Left:
					//左下边
					k = new PointF(p.X+buterr, p.Y+buterr2);
					l = new PointF(p.X+(butwidth-buterr), p.Y+butwidth/2);
					path.AddLine(k,l);
					//右下边
					k = new PointF(p.X+(butwidth-buterr), p.Y+butwidth/2);
					l = new PointF(p.X+buterr, p.Y+(butwidth-buterr2));
					path.AddLine(k,l);
					//上边
					k = new PointF(p.X+buterr, p.Y+(butwidth-buterr2));
					l = new PointF(p.X+buterr, p.Y+buterr2);
					path.AddLine(k,l);
					break;
				case ArrowDirection.Right:
					//左上边
					k = new PointF(p.X+buterr, p.Y+butwidth/2);
					l = new PointF(p.X+(butwidth-buterr), p.Y+buterr2);
					path.AddLine(k,l);
					//右上边
					k = new PointF(p.X+(butwidth-buterr), p.Y+buterr2);
					l = new PointF(p.X+(butwidth-buterr), p.Y+(butwidth-buterr2));
					path.AddLine(k,l);
					//下边
					k = new PointF(p.X+(butwidth-buterr), p.Y+(butwidth-buterr2));
					l = new PointF(p.X+buterr, p.Y+butwidth/2);
					path.AddLine(k,l);
					break;
			}
			// A direction outside the four cases leaves the path empty, so nothing is filled.
			_g.FillPath(solidbrush,path);
		}

		/// <summary>
		/// 绘制各单元格的背景及其中的文本或图象
		/// </summary>
		/// <param name="OriginP">原点</param>
		/// <param name="TextSize">单元格文本的大小</param>
		/// <param name="ViewSize">可视窗口大小</param>
		/// <param name="SunWidth">各列的总宽度</param>
		private void DrawSingleArea(Point OriginP, SizeF TextSize, Size ViewSize, int SunWidth)
		{
			// Paints each cell's background and then its text or image. Columns are walked from
			// last to first, and each width is subtracted from SunWidth so that oldSunWidth
			// becomes that column's left offset. For example, widths 50 and 80 with SunWidth 130
			// put column 1 at 50 and column 0 at 0.
			if(m_propview.ColumnInformation == null)
				return;
			Point gridOrigin = new Point(OriginP.X+1, OriginP.Y+1);
			PointF cellOrigin = new PointF(gridOrigin.X, gridOrigin.Y);
			// Row pitch is the rounded text height plus 4; a height of 14.6 rounds to 15, which
			// gives a pitch of 19.
			int LevelHight = Convert.ToInt32(TextSize.Height)+4;
			int oldSunWidth = SunWidth;
			int ActiveRow = PropView.RowCount;
			for(int tcolumn = m_propview.ColumnInformation.Length - 1; tcolumn >=0 ;tcolumn--)
			{
				Prop_ColumnData myCD = m_propview.ColumnInformation[tcolumn];
				if(myCD != null)
				{
					oldSunWidth -= myCD.Width;
					cellOrigin.X = gridOrigin.X+oldSunWidth+1;
					for(int trow = 0; trow < ActiveRow ; trow++)
					{
						cellOrigin.Y = gridOrigin.Y+LevelHight*trow+1;
						// The text colour is the row's ForeColor from the column's TextColor
						// array, or black when that row has no entry.
						Color textc = GetSingleGridColor(myCD.TextColor, trow, Color.Black, false);
						Color bkc = Color.Empty;
						//是否反色
						if(IsRight(tcolumn, trow))
						{
							bkc = GetSingleGridColor(myCD.TextColor, trow, 
								Color.FromArgb( 204, 204, 204 ), true);

						}
						else
						{
							bkc = GetSingleGridColor(myCD.TextColor, trow, Color.White, true);
						}						
						// The background is filled before the content so that text and images land
						// on top of it.
						_g.FillRectangle(new SolidBrush(bkc), gridOrigin.X+oldSunWidth, gridOrigin.Y+LevelHight*trow, myCD.Width, LevelHight);

						//如果是文本
						if(myCD.DrawType == DrawType.Text)
							CompareDrawText(new Point(OriginP.X+4, OriginP.Y), TextSize, myCD, oldSunWidth, trow, textc);
						else
						{
							// In image columns, rows past the Image array draw nothing, and a null
							// image falls back to that row's text. A per-row GridTextAlign entry
							// overrides ColumnTextAlign when the array reaches the row.
							if(myCD.Image!=null && trow<myCD.Image.Length)
							{
								if(myCD.Image[trow] == null)
									CompareDrawText(new Point(OriginP.X+4, OriginP.Y), TextSize, myCD, oldSunWidth, trow, textc);
								else if(myCD.GridTextAlign == null || trow >= myCD.GridTextAlign.Length)
									DrawImage(OriginP, myCD.Image[trow], oldSunWidth, myCD.Width, trow, myCD.ColumnTextAlign);
								else
									DrawImage(OriginP, myCD.Image[trow], oldSunWidth, myCD.Width, trow, myCD.GridTextAlign[trow]);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 绘制区域单元中的文本
		/// </summary>
		/// <param name="OriginP">区域的原点位置</param>
		/// <param name="Text">需要绘制的文本</param>
		/// <param name="TextSize">文本大小</param>
		/// <param name="ColumnSun">该文本列之前的所有列的累加长度</param>
		/// <param name="ColumnWidth">该文本列的宽度</param>
		/// <param name="ActiveRow">该文本位于列中的哪一行</param>
		/// <param name="TextColor">该文本的颜色</param>
		private void DrawText(Point OriginP,string Text, SizeF TextSize, int ColumnSun, int ColumnWidth, int ActiveRow,Color TextColor,ContentAlignment TextAlign)
		{
			// Null or empty text draws nothing. Otherwise the method builds a layout rectangle
			// whose x and width depend on the alignment, places it at the row's pitch, and draws
			// the string with the current language's font.
			if(Text == null ||Text == "")
				return;
			// The text origin is 4 pixels below the list origin, on top of the 4-pixel x shift the
			// caller adds.
			Point textOrigin=new Point(OriginP.X, OriginP.Y+4);
			PointF textLocation=new PointF(textOrigin.X, textOrigin.Y);
			int CurrentLang = GetLanguageIndex();
			//获得文本的大小
			SizeF textAreaSize=new SizeF(SizeF.Empty);
			// The text and a single "0" are measured with the same language font; half the width
			// of "0" is used as the margin in right alignment.
			SizeF stringmaxsize = GetStringSize(Text);
			SizeF blanksize = GetStringSize("0");
			StringFormat sfStringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			// The flags are set on a cloned format, which is disposed after the string is drawn.
			sfStringFormat.FormatFlags |= StringFormatFlags.NoFontFallback | StringFormatFlags.NoWrap;
			
			//保证文本区域的最小宽度>=(ColumnWidth-2)
			switch(TextAlign)
			{
				// A left-aligned area is the column width minus 3, for example 57 for a 60-pixel
				// column, with 1 used when that comes to exactly 0.
				case ContentAlignment.MiddleLeft:
					textLocation.X = textOrigin.X+ColumnSun;
					if(ColumnWidth-3==0)
						textAreaSize=new SizeF(1,TextSize.Height-1);
					else
						textAreaSize=new SizeF(ColumnWidth-3,TextSize.Height-1);
					break;
				case ContentAlignment.MiddleCenter:
					// Example with an 80-pixel column: 40-pixel text starts 19 pixels in with
					// width 80; 100-pixel text starts 11 pixels before the column with width 90,
					// so it spills evenly past both edges.
					if(ColumnWidth >= stringmaxsize.Width)
					{
						//保证文本区域置于列框的正中
						textLocation.X = textOrigin.X+ColumnSun+(ColumnWidth-stringmaxsize.Width)/2-1;
						textAreaSize=new SizeF(ColumnWidth,TextSize.Height-1);
					}
					else
					{
						//保证文本区域置于列框的正中
						textLocation.X = textOrigin.X+ColumnSun-(stringmaxsize.Width-ColumnWidth)/2-1;
						//此时textAreaSize.Width==(ColumnWidth-2)+(TextSize.Width-ColumnWidth)/2
						textAreaSize=new SizeF(ColumnWidth+(stringmaxsize.Width-ColumnWidth)/2,TextSize.Height-1);
					}
					break;
				case ContentAlignment.MiddleRight:
					// Example with an 80-pixel column, 40-pixel text and an 8-pixel "0": x is the
					// column offset plus 40 - 4 - 2 = 34 and the width is 88. Wider text is moved
					// left by its overflow instead.
					if( ColumnWidth >= stringmaxsize.Width)
					{
						//保证文本区域为整行靠右对齐
						textLocation.X = textOrigin.X+ColumnSun+(ColumnWidth-stringmaxsize.Width)-(blanksize.Width )/2-2;
						//textAreaSize.Width==ColumnWidth
						textAreaSize=new SizeF(ColumnWidth+blanksize.Width,TextSize.Height-1);
					}
					else
					{
						//保证文本区域刚好能显示，且临近后边框
						textLocation.X = textOrigin.X+ColumnSun-(stringmaxsize.Width-ColumnWidth)-(blanksize.Width )/2-2 ;
						//此时textAreaSize.Width==TextSize.Width
						textAreaSize=new SizeF(stringmaxsize.Width + blanksize.Width,TextSize.Height-1);
					}
					break;
			}
			//设定任意字体
			if(stringmaxsize.Height >= TextSize.Height)
			{
				textLocation.Y = textOrigin.Y+Convert.ToInt32(TextSize.Height)*ActiveRow+ActiveRow*4;
			}
			else
			{
				textLocation.Y = textOrigin.Y+Convert.ToInt32(TextSize.Height)*ActiveRow+ActiveRow*4+ Math.Abs(TextSize.Height - (stringmaxsize.Height + 2))/2;
			}

			RectangleF rect=new RectangleF(textLocation,textAreaSize);
			_g.DrawString(Text,m_propfonts.Fonts[CurrentLang],new SolidBrush(TextColor),rect,sfStringFormat);
			sfStringFormat.Dispose();
		}

		/// <summary>
		/// 绘制图象
		/// </summary>
		/// <param name="OriginP">图象位置的原点</param>
		/// <param name="image">图象的句柄</param>
		/// <param name="ColumnSun">列累加宽度</param>
		private void DrawImage(Point OriginP, Image image, int ColumnSun, int ColumnWidth, int ActiveRow, ContentAlignment TextAlign)
		{
			// A null image draws nothing. Otherwise the image is aligned in the column much like
			// DrawText does, but without margins or area widths.
			if(image == null)
				return;

			// Images share the row pitch with text: the pitch is the cell height from GetTextSize,
			// plus 4.
			int stringheight = Convert.ToInt32(GetTextSize().Height);
			// The row step uses the larger of the cell text height and this image's height.
			if(stringheight < image.Height)
				stringheight = image.Height;
			// The image origin is 1 pixel right and 4 pixels down from the list origin.
			Point imageOrigin=new Point(OriginP.X+1, OriginP.Y+4);
			PointF imageLocation=new PointF(imageOrigin.X, imageOrigin.Y);
			switch(TextAlign)
			{
				// As in DrawText, only the Middle alignments move x; any other value leaves the
				// image at the origin without the column offset.
				case ContentAlignment.MiddleLeft:
					imageLocation.X = imageOrigin.X+ColumnSun;
					break;
				// Example: a 16-pixel image in an 80-pixel column starts 32 pixels in; a 100-pixel
				// image starts 10 pixels before the column.
				case ContentAlignment.MiddleCenter:
					if(ColumnWidth >= image.Width)
					{
						//保证文本区域置于列框的正中
						imageLocation.X = imageOrigin.X+ColumnSun+(ColumnWidth-image.Width)/2;
					}
					else
					{
						//保证文本区域置于列框的正中
						imageLocation.X = imageOrigin.X+ColumnSun-(image.Width-ColumnWidth)/2;
					}
					break;
				case ContentAlignment.MiddleRight:
					if( ColumnWidth >= image.Width)
					{
					//保证文本区域为整行靠右对齐
						imageLocation.X = imageOrigin.X+ColumnSun+(ColumnWidth-image.Width);
					}
					else
					{
						//保证文本区域刚好能显示，且临近后边框
						imageLocation.X = imageOrigin.X+ColumnSun-(image.Width-ColumnWidth);
					}
					break;
			}

			// This is the same pitch as GetTextSize, so image rows and text rows stay in line.
			imageLocation.Y = imageOrigin.Y+stringheight*ActiveRow+ActiveRow*4 + Math.Abs(stringheight - image.Height)/2;
			_g.DrawImage(image,imageLocation);

		}
		
		/// <summary>
		/// 绘制表面凹进凸出感
		/// </summary>
		/// <param name="OriginP">绘制的区域的原点坐标（正对x坐标进行操作）</param>
		/// <param name="TextSize">文本的大小</param>
		private void DrawSolid(Point OriginP, SizeF TextSize, Size ViewSize, int SunWidth)
		{
			// For every cell that IsRight marks, draws a raised bevel (white top-left, dark
			// bottom-right) one pixel inside the cell and a black outline around it. Unmarked
			// cells are left alone. The right-to-left offset walk is the same as in
			// DrawSingleArea; DrawView runs this afterwards, so the bevel sits over the grey
			// background.
			Point gridOrigin = new Point(OriginP.X+1, OriginP.Y+1);
			PointF cellOrigin = new PointF(gridOrigin.X, gridOrigin.Y);
			int LevelHight = Convert.ToInt32(TextSize.Height)+4;
			int oldSunWidth = SunWidth;
			int ActiveRow = PropView.RowCount;
			for(int tcolumn = m_propview.ColumnInformation.Length - 1; tcolumn >=0;tcolumn--)
			{
				Prop_ColumnData myCD = m_propview.ColumnInformation[tcolumn];
				if(myCD != null)
				{
					oldSunWidth -= myCD.Width;
					cellOrigin.X = gridOrigin.X+oldSunWidth+1;
					for(int trow = 0; trow < ActiveRow ; trow++)
					{
						cellOrigin.Y = gridOrigin.Y+LevelHight*trow+1;
						//是否反色
						if(IsRight(tcolumn, trow))
						{
							// The bevel box starts one pixel inside the cell and is one pixel
							// smaller than the cell width and pitch.
							DrawLevelUpPart(cellOrigin, 2, LevelHight-1, myCD.Width-1, Color.FromArgb( 255, 255, 255 ) );
							DrawLevelDownPart(cellOrigin, 2, LevelHight-1, myCD.Width-1, Color.FromArgb( 64, 64, 64 ) );
							_g.DrawRectangle(new Pen(Color.Black), gridOrigin.X+oldSunWidth, gridOrigin.Y+LevelHight*trow, myCD.Width, LevelHight);
						}
					}
				}
			}
		}

		/// <summary>
		/// 绘制网格状线条
		/// </summary>
		/// <param name="OriginP">绘制线条的原点</param>
		/// <param name="TextSize">文本区域大小</param>
		/// <param name="ViewSize">可视窗口大小</param>
		private void DrawGrid(Point OriginP, SizeF TextSize, Size ViewSize)
		{
			// Draws grid lines in GridLineColor. Vertical lines go at each column's right edge and
			// stop at the first edge that reaches the visible width: widths 50 and 80 in a
			// 100-pixel view give one line at 50. Horizontal lines go under rows 1 to RowCount,
			// spanning the visible width.
			if(m_propview.ColumnInformation == null)
				return;
			Point gridOrigin = new Point(OriginP.X+1, OriginP.Y+1);
			//绘制垂直于x轴的线条
			PointF lineStart = new PointF(gridOrigin.X, gridOrigin.Y), lineEnd = new PointF(gridOrigin.X, gridOrigin.Y);
			if(m_propview.IsDrawVerticalLine == true)
			{
				int columnRight = 0;
				foreach(Prop_ColumnData tcolumn in m_propview.ColumnInformation)
				{
					if(tcolumn != null)
					{
						// Null columns are skipped and add no width.
						columnRight += tcolumn.Width;
						//如果尺寸超过可视范围，就跳出绘制
						if(columnRight >= ViewSize.Width)
							break;
						lineStart = new Point(gridOrigin.X+columnRight, gridOrigin.Y);
						lineEnd = new Point(gridOrigin.X+columnRight, gridOrigin.Y+ViewSize.Height);
						_g.DrawLine(new Pen(m_propview.GridLineColor),lineStart,lineEnd);
					}
				}
			}
			//绘制平行于X轴的线条
			if(m_propview.IsDrawLevelLine == true)
			{
				// Horizontal lines are drawn for every row, whatever the visible height.
				int LevelHight = Convert.ToInt32(TextSize.Height)+4;
				for(int row = 1; row <= PropView.RowCount; row++)
				{
					lineStart = new PointF(gridOrigin.X, gridOrigin.Y+LevelHight*row);
					lineEnd = new PointF(gridOrigin.X+ViewSize.Width, gridOrigin.Y+LevelHight*row);
					_g.DrawLine(new Pen(m_propview.GridLineColor),lineStart,lineEnd);
				}
			}
		}
		/// <summary>
		/// Walks the same lines as DrawGrid, but one pixel left and up and in ObjectBottomColor,
		/// the background colour. DrawView calls it after DrawSingleArea, so the last pixel row and
		/// column of each cell are repainted in that colour before DrawGrid draws its lines.
		/// </summary>
		private void DrawSagGrid(Point OriginP, SizeF TextSize, Size ViewSize)
		{
			if(m_propview.ColumnInformation == null)
				return;
			Point gridOrigin = new Point(OriginP.X+1, OriginP.Y+1);
			//绘制垂直于x轴的线条
			PointF lineStart = new PointF(gridOrigin.X, gridOrigin.Y), lineEnd = new PointF(gridOrigin.X, gridOrigin.Y);
			if(m_propview.IsDrawVerticalLine == true)
			{
				int columnRight = 0;
				foreach(Prop_ColumnData tcolumn in m_propview.ColumnInformation)
				{
					if(tcolumn != null)
					{
						columnRight += tcolumn.Width;
						//如果尺寸超过可视范围，就跳出绘制
						if(columnRight >= ViewSize.Width)
							break;
						lineStart = new Point(gridOrigin.X+columnRight-1, gridOrigin.Y);
						lineEnd = new Point(gridOrigin.X+columnRight-1, gridOrigin.Y+ViewSize.Height);
						_g.DrawLine(new Pen(m_propview.ObjectBottomColor),lineStart,lineEnd);
					}
				}
			}
			//绘制平行于X轴的线条
			if(m_propview.IsDrawLevelLine == true)
			{
				int LevelHight = Convert.ToInt32(TextSize.Height)+4;
				for(int row = 1; row <= PropView.RowCount; row++)
				{
					lineStart = new PointF(gridOrigin.X, gridOrigin.Y+LevelHight*row-1);
					lineEnd = new PointF(gridOrigin.X+ViewSize.Width, gridOrigin.Y+LevelHight*row-1);
					_g.DrawLine(new Pen(m_propview.ObjectBottomColor),lineStart,lineEnd);
				}
			}
		}

		/// <summary>
		/// 绘制控件的外部边框
		/// </summary>
		/// <param name="OriginP">控件的原点坐标</param>
		private void DrawFullDownFeel(Point OriginP)
		{
			// Draws a 1-pixel sunken border around the whole control, dark at the top-left and
			// white at the bottom-right. Inside it, a black rectangle is drawn when both scroll
			// bars show; otherwise only a black line runs down the inner left edge.
			DrawLevelUpPart(OriginP, 1, Height, Width, Color.FromArgb( 64, 64, 64 ) );
			DrawLevelDownPart(OriginP, 1, Height, Width, Color.FromArgb( 255, 255, 255 ) );
			if(this.m_propview.IsShowHScrollBar && this.m_propview.IsShowVScrollBar)
				_g.DrawRectangle(new Pen(Color.Black), OriginP.X+1,OriginP.Y+1,Width-3,Height-3);
			else
				_g.DrawLine( new Pen(Color.Black), OriginP.X+1,OriginP.Y+1, OriginP.X+1,OriginP.Y+Height-2);
		}

		/// <summary>
		/// 绘制列表控件
		/// </summary>
		/// <param name="OriginP">控件的原点</param>
		private void DrawView(Point OriginP)
		{
			// The order matters. The background goes first; GetTextSize feeds both GetViewSize and
			// the drawing passes; GetViewSize also draws the closing bottom and right grid lines;
			// the scroll bars come last so they cover whatever was drawn under them.
			_g.FillRectangle(new SolidBrush(m_propview.ObjectBottomColor), OriginP.X, OriginP.Y, Width, Height);
			int SunWidth = GetColumnSunWidth();
			SizeF TextSize = GetTextSize();
			Size	ViewSize = GetViewSize(OriginP, TextSize, SunWidth);
			DrawSingleArea(OriginP, TextSize, ViewSize, SunWidth);
			DrawSagGrid(OriginP, TextSize, ViewSize);
			DrawSolid(OriginP, TextSize, ViewSize, SunWidth);
			DrawGrid(OriginP, TextSize, ViewSize);
			DrawFullDownFeel(OriginP);
			Point barOrigin;
			// With both bars, each bar is shortened by BarWidth and the corner square is filled
			// with the background. For a 200 by 150 control, the horizontal bar is at (1,130)
			// sized 179 by 18, the vertical bar is at (180,1) sized 18 by 129, and the corner is
			// filled at (181,131) sized 17 by 17.
			if(m_propview.IsShowHScrollBar && m_propview.IsShowVScrollBar)
			{
				//绘制水平滚动条
				barOrigin = new Point(OriginP.X+1, OriginP.Y+Height-BarWidth-2);
				ViewSize = new Size(Width-BarWidth-3, BarWidth);
				DrawHScrollBar(barOrigin, ViewSize);

				//绘制垂直滚动条
				barOrigin = new Point(OriginP.X+Width-BarWidth-2, OriginP.Y+1);
				ViewSize = new Size(BarWidth, Height-BarWidth-3);
				DrawVScrollBar(barOrigin, ViewSize);

				//绘制边角矩形
				_g.FillRectangle(new SolidBrush(m_propview.ObjectBottomColor),OriginP.X+Width-BarWidth-1, OriginP.Y+Height-BarWidth-1, BarWidth-1, BarWidth-1);
			}
			else if(m_propview.IsShowHScrollBar)
			{
				// With only one bar, it runs the full inner length, Width-3 or Height-3.
				barOrigin = new Point(OriginP.X+1, OriginP.Y+Height-BarWidth-2);
				ViewSize = new Size(Width-3, BarWidth);
				DrawHScrollBar(barOrigin, ViewSize);
			}
			else if(m_propview.IsShowVScrollBar)
			{
				barOrigin = new Point(OriginP.X+Width-BarWidth-2, OriginP.Y+1);
				ViewSize = new Size(BarWidth, Height-3);
				DrawVScrollBar(barOrigin, ViewSize);
			}
		}

		/// <summary>
		/// 获得文本单元的大小，由于列标题没用到，所以不会计入列标题的大小
		/// </summary>
		/// <returns>文本单元的大小</returns>
		private SizeF GetTextSize()
		{
			// The width is always that of "0". The height starts there and grows to the tallest
			// non-empty cell text in any column. A RowHeight other than -1 then replaces the
			// measured height, and the first image's height, if any, acts as a floor. For example,
			// measured 14, RowHeight 12 and an image of 16 give 16, while RowHeight 20 with the
			// same image gives 20.
			SizeF MaxTextSize = GetStringSize("0");
			if(m_propview.ColumnInformation != null)
			{
				foreach(Prop_ColumnData tcolumn in m_propview.ColumnInformation)
				{
					//计算各单元文本的大小，行高
					{
						foreach(string tcolumnname in tcolumn.Name)
						{
							//在字符串不为空时
							if(tcolumnname != null && tcolumnname != "")
							{
								//获得文本单元的大小
								SizeF nameSize = GetStringSize(tcolumnname);
								//根据获得的文本单元的大小更新最大行高
								if(nameSize.Height > MaxTextSize.Height)
									MaxTextSize.Height = nameSize.Height;
							}
						}
					}
				}
			}
			//改行高
			if(RowHeight!=-1)
				MaxTextSize.Height = RowHeight;
			// _MinColumnHeight is refreshed on every call as a side effect, and is -1 when there
			// is no image.
			_MinColumnHeight = GetImageSize().Height;
			if(_MinColumnHeight != -1 && MaxTextSize.Height < _MinColumnHeight)
				MaxTextSize.Height = _MinColumnHeight;
			return MaxTextSize;
		}

		/// <summary>
		/// 获得字符串的大小
		/// </summary>
		/// <param name="Text">字符串</param>
		/// <returns>字符串的大小</returns>
		private SizeF GetStringSize(string Text)
		{
			// Measures on one line with no width limit, using the typographic format and the
			// current language's font.
			StringFormat sfStringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
			sfStringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			int CurrentLang = GetLanguageIndex();
			return _g.MeasureString(Text, m_propfonts.Fonts[CurrentLang], 
				int.MaxValue, sfStringFormat);

		}

		/// <summary>
		/// 获得列表中第一个图象的大小，没有图象时返回(-1,-1)
		/// </summary>
		/// <returns>图象的大小</returns>
		private Size GetImageSize()
		{
			// Only the first Image-type column that settles the question counts. A null Image
			// array there returns (-1,-1) at once. Otherwise its first non-null image gives the
			// size, and a column holding only null entries lets the search move on to later
			// columns.
			if(m_propview.ColumnInformation == null)
				return new Size(-1, -1);
			foreach(Prop_ColumnData tcolumn in m_propview.ColumnInformation)
			{
				if(tcolumn.DrawType == DrawType.Image)
				{
					if(tcolumn.Image == null)
						return new Size(-1, -1);
					foreach(Image timage in tcolumn.Image)
					{
						if(timage != null)
							return timage.Size;
					}
				}
			}
			return new Size(-1, -1);
		}

		/// <summary>
		/// 获得单元行的长度总和
		/// </summary>
		/// <returns>单元行的长度总和</returns>
		private int GetColumnSunWidth()
		{
			// Sums the widths of non-null columns; for example, 50, null and 80 give 130.
			int SunWidth=0;
			foreach(Prop_ColumnData tcolumn in m_propview.ColumnInformation)
			{
				if(tcolumn != null)
					SunWidth +=  tcolumn.Width;
			}
			return SunWidth;
		}

		/// <summary>
		/// 获得可视窗口大小
		/// </summary>
		/// <param name="OriginP">控件原点</param>
		/// <param name="TextSize">行高</param>
		/// <param name="SunWidth">行列总长度</param>
		/// <returns>可视窗口大小</returns>
		private Size GetViewSize(Point OriginP, SizeF TextSize, int SunWidth)
		{
			//垂直方向和水平方向在超过可视区域时调整
			Point gridOrigin = new Point(OriginP.X+1,OriginP.Y+1);

			// The visible height is RowCount times the pitch, capped at Height-3. For example, 5
			// rows at pitch 19 in a 150-pixel control give 95 and a closing line at y 96, while 10
			// rows give 190, which is capped to 147.
			int LevelHight = Convert.ToInt32(TextSize.Height)+4;
			int ViewSunWidth = SunWidth;
			//给定的范围
			int ViewHight = 0;
			// With no rows, the full inner height is used, minus the horizontal bar and one more
			// pixel when that bar shows.
			if(m_propview.RowCount == 0)
			{
				if(this.m_propview.IsShowHScrollBar)
					ViewHight = Height -  BarWidth - 4;
				else
					ViewHight = Height - 3;
			}
			else
			{
				for(int row = 0; row < m_propview.RowCount; row++)
				{
					ViewHight += LevelHight;
				}
				// The bottom closing line is drawn only when all rows fit and the height is not
				// zero; a negative RowCount leaves the height at 0.
				if(ViewHight > Height - 3)
					ViewHight = Height - 3;
				else
				{
					Point lineStart = new Point(gridOrigin.X, gridOrigin.Y+ViewHight);
					Point lineEnd =new Point(gridOrigin.X+ViewSunWidth, gridOrigin.Y+ViewHight);
					if (ViewHight !=0 )
						_g.DrawLine(new Pen(m_propview.GridLineColor),lineStart,lineEnd);
				}
			}
			// The width is the total column width capped at Width-3. When the columns fit, a
			// closing line is drawn at their right edge down to the visible height.
			if(ViewSunWidth > Width - 3)
				ViewSunWidth = Width - 3;
			else
			{
				Point lineStart = new Point(gridOrigin.X+ViewSunWidth, gridOrigin.Y);
				Point lineEnd = new Point(gridOrigin.X+ViewSunWidth, gridOrigin.Y+ViewHight);
				if (ViewSunWidth != 0 )
					_g.DrawLine(new Pen(m_propview.GridLineColor),lineStart,lineEnd);
			}

			return (new Size(ViewSunWidth, ViewHight));
		}

		/// <summary>
		/// 通过指定的行Row和列Column来确定是否要反色显示(即反色显示便是反色)
		/// </summary>
		/// <param name="Column">列</param>
		/// <param name="Row">行</param>
		/// <returns>判断的结果，true表示反色显示，false表对应的单元不反色显示</returns>
		private bool IsRight(int Column, int Row)
		{
			//先确定是否在固定列中
			bool	IsSolidColumn=false;
			bool	IsSolidRow=false;
			// Returns true when Column appears in SolidColumn or Row appears in SolidRow. Both
			// lists are scanned in full, so duplicate entries make no difference. DrawSingleArea
			// uses the result for the grey background and DrawSolid for the raised bevel.
			foreach(int tcolumn in m_propview.SolidColumn)
			{
				if(tcolumn == Column)
					IsSolidColumn=true;
			}
			//再确定是否在固定行中
			foreach(int trow in m_propview.SolidRow)
			{
				if(trow == Row)
					IsSolidRow=true;
			}
			if(IsSolidColumn || IsSolidRow)
				return true;
			//位于固定行或固定列中的就反色显示，否则就正常显示
			else
				return false;
		}
		/// <summary>
		/// 获取序列的颜色
		/// </summary>
		/// <param name="TextColor"></param>
		/// <param name="ActiveRow"></param>
		/// <param name="IsBackColor"></param>
		/// <returns></returns>
		private Color GetSingleGridColor(Prop_Text[] TextColor, int ActiveRow, Color OriginColor, bool IsBackColor)
		{
			// Looks up the row's Prop_Text entry and returns its BackColor or ForeColor as
			// IsBackColor asks. A row past the array or a null entry returns OriginColor; for
			// example, a 2-entry array and row 3 give the default.
			Color textc = Color.Empty;
			if(ActiveRow < TextColor.Length)
			{
				if(TextColor[ActiveRow] == null)
				{
					textc = OriginColor;
				}
				else
				{
					if(IsBackColor == true)
						textc = TextColor[ActiveRow].BackColor;
					else
						textc = TextColor[ActiveRow].ForeColor;
				}

			}
			else
				textc = OriginColor;
			return textc;
		}
		/// <summary>
		/// 检查对齐格式
		/// </summary>
		/// <param name="OriginP"></param>
		/// <param name="TextSize"></param>
		/// <param name="ColumnData"></param>
		/// <param name="ColumnWidth"></param>
		/// <param name="ActiveRow"></param>
		/// <param name="TextColor"></param>
		private void CompareDrawText(Point OriginP, SizeF TextSize, Prop_ColumnData ColumnData, 
			int ColumnWidth, int ActiveRow, Color TextColor)
		{
			// No text is drawn when Name is null or the row is past its end. Otherwise the per-row
			// GridTextAlign entry is used when that array covers the row, and ColumnTextAlign when
			// it does not.
			if(ColumnData.Name == null)
				return;
			if(ActiveRow >= ColumnData.Name.Length)
				return;
			if(ColumnData.GridTextAlign == null || ActiveRow >= ColumnData.GridTextAlign.Length)
			{
				// ColumnWidth here carries the column's left offset and becomes DrawText's
				// ColumnSun, while ColumnData.Width supplies the real column width.
				DrawText(OriginP, ColumnData.Name[ActiveRow], TextSize, ColumnWidth, ColumnData.Width, 
					ActiveRow, TextColor, ColumnData.ColumnTextAlign);
			}
			else
				DrawText(OriginP, ColumnData.Name[ActiveRow], TextSize, ColumnWidth, ColumnData.Width, 
					ActiveRow, TextColor, ColumnData.GridTextAlign[ActiveRow]);
		}
		#endregion
		#region 从基类继承的成员实现
		/// <summary>
		/// 获得该接口的默认显示名称
		/// </summary>
		/// <returns></returns>
		public override string GetDefaultName()
		{
			return "ListView";
		}

		/// <summary>
		/// 绘制列表控件
		/// </summary>
		/// <param name="e">绘图参数</param>
		public override void Paint(DrawingEventArgs e)
		{
			// The Graphics is kept in _g after this call. Drawing starts at (0,0), so the list is
			// placed relative to the Graphics origin.
			_g = e.Graphics;
			DrawView(new Point(0,0));
		}
		#endregion
	}
}
