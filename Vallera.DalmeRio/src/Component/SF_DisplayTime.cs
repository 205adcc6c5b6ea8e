/*
 * Implements a time display component that is saved to and loaded from a persistent stream,
 * painted in the designer, and described by an embedded XML resource. Saving and loading follow
 * the same sequence: base data, an int marker, the format value, then the font, text and shadow
 * settings. Paint fills the background and turns the font alignment into a StringFormat. It then
 * places a box the size of the measured text inside the border inset, and draws an optional offset
 * shadow followed by the text and the border. When the color depth changes, the stored colors are
 * rewritten in place.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Vallera.DalmeRio.UI;

using Vallera.DalmeRio.Property;
namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 動態時間顯示元件。
	/// </summary>
	public class SF_DisplayTime : SF_Component , IAttributeXml
	{
		
		private const int VERSION = 1000;
		/// <summary>
		/// 0 shows the hour-and-minute pattern and 1 adds seconds; Paint draws no text for any
		/// other value.
		/// </summary>
		private int _propTimeFormat;

		#region 屬性
		/// <summary>
		/// 時間格式設定值。
		/// </summary>
		public int PropTimeFormat{get{return _propTimeFormat;}set{_propTimeFormat = value;}}

		/// <summary>
		/// 取得字型屬性類別。
		/// </summary>
		public Prop_Font PropFont{get{return _propFont;}}
		private Prop_Font _propFont;

		/// <summary>
		/// 取得文字屬性類別。
		/// </summary>
		public Prop_StaticText PropStaticText{get{return _propStaticText;}}
		private Prop_StaticText _propStaticText;
		/// <summary>
		/// 陰影設定
		/// </summary>
		public Prop_Shadow PropShadow{get{return _propShadow;}}
		private Prop_Shadow _propShadow;

		#endregion

		/// <summary>
		/// 建立時間元件。
		/// </summary>
		public SF_DisplayTime()
		{
			_propFont = new Prop_Font();
			_propStaticText = new Prop_StaticText();
			_propShadow = new Prop_Shadow();
			this.PropFont.Align = ContentAlignment.MiddleCenter;
			// The defaults are centered text and a border, so a new component paints inside the
			// 2-pixel border inset.
			this.PropBorder.BorderStyle = 1;
		}
		StringFormat _sf = new StringFormat();
		/// <summary>
		/// Maps each of the nine ContentAlignment values to a horizontal and vertical
		/// StringAlignment pair; any other value leaves _sf unchanged.
		/// </summary>
		private void UpdateTextAlign()
		{
			switch(_propFont.Align)
			{
				case ContentAlignment.TopLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Near;
					break;
				case ContentAlignment.MiddleLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Center;
					break;
				case ContentAlignment.BottomLeft:
					_sf.Alignment = StringAlignment.Near;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomCenter:
					_sf.Alignment = StringAlignment.Center;
					_sf.LineAlignment = StringAlignment.Far;
					break;
				case ContentAlignment.BottomRight:
					_sf.Alignment = StringAlignment.Far;
					_sf.LineAlignment = StringAlignment.Far;
					break;
			}
		}

		/// <summary>
		/// 將時間儲存至串流中。
		/// </summary>
		/// <param name="writer">串流</param>
		/// <param name="args">畫面附加參數</param>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args) 
		{
			base.OnSaveToStream(writer, args);
			// An int marker comes before the format value, and OnLoadFromStream reads and discards
			// it, so both methods must keep this order.
			writer.Write(2000);
			writer.Write(_propTimeFormat);
			_propFont.SaveToStream(writer , args);
			_propStaticText.SaveToStream(writer , args);
			_propShadow.SaveToStream(writer ,args);
		}
		
		/// <summary>
		/// 將時間由串流中讀出。
		/// </summary>
		/// <param name="reader">串流</param>
		/// <param name="args">畫面附加參數</param>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args) 
		{
			base.OnLoadFromStream(reader, args);
			// This reads the marker written by OnSaveToStream; its value is not checked.
			reader.ReadInt32();
			_propTimeFormat = reader.ReadInt32();
			_propFont.LoadFromStream(reader, args);
			_propStaticText.LoadFromStream(reader , args);
			_propShadow.LoadFromStream(reader , args);
		}

		/// <summary>
		/// 取得開啟繪圖時接到的預設檔名。
		/// </summary>
		/// <returns>檔名</returns>
		public override string GetDefaultName(){return "DisplayTime";}
		/// <summary>
		/// 繪製時間。
		/// </summary>
		/// <param name="e">時間參數</param>
		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
			Point pt = new Point(0,0);
			

			Color bg = ImageProcess.ColorConvert(PropStaticText.BackColor , ColorType);
			Color fr = ImageProcess.ColorConvert(PropStaticText.ForeColor , ColorType);

			// When the fill is skipped, whatever is already drawn stays visible behind the text.
			if(!PropStaticText.BackTransparent)
			{
				g.FillRectangle(new SolidBrush( bg ),pt.X,pt.Y,Width,Height);
			}

			string time = "";
			// The pattern string for the chosen format is drawn as the displayed text.
			switch(_propTimeFormat)
			{
				case 0:
					time = "HH:MM";
					break; 
				case 1:
					time = "HH:MM:SS";
					break; 
			}

			Rectangle _rect = new Rectangle(pt.X, pt.Y , Width , Height);
			// Any border style above 0 shrinks the area by 2 pixels on each side; for example,
			// 100x40 becomes X=2, Y=2, 96x36.
			if( PropBorder.BorderStyle > 0 )
			{
				_rect.X += 2;
				_rect.Y += 2;
				_rect.Width -= 4;
				_rect.Height -= 4;
			}
			
			// _sf is rebuilt from a fresh typographic clone on every paint before the alignment is
			// applied; NoWrap keeps the text on one line.
			_sf = (StringFormat) StringFormat.GenericTypographic.Clone();
			this.UpdateTextAlign();
			_sf.FormatFlags |= StringFormatFlags.NoWrap;
			// The text is measured without _sf, so the size comes from MeasureString's default
			// layout.
			SizeF sz = g.MeasureString(time , _propFont.Font);
			//=====================auto align====================
			if( _sf.Alignment == StringAlignment.Center )
			{
				_rect.X	= _rect.Left + _rect.Width /2 -(int)sz.Width/2;
			} 
			else if( _sf.Alignment == StringAlignment.Far )
				_rect.X	= _rect.Right - (int)sz.Width;

			if( _sf.LineAlignment == StringAlignment.Center )
			{
				_rect.Y = _rect.Top + _rect.Height /2 -(int)sz.Height/2;
			}
			else if( _sf.LineAlignment == StringAlignment.Far )
				_rect.Y = _rect.Bottom -(int)sz.Height;
			
			// The box shrinks to the measured text plus one pixel, so DrawString's own alignment
			// has almost no room to shift the text.
			_rect.Width = (int)sz.Width+1;
			_rect.Height = (int)sz.Height+1;

			if(_propShadow.IsUse)
			{
                // The shadow is drawn first, shifted by the offsets, so the main text is painted
                // on top of it.
                Brush sBrush = new SolidBrush(ImageProcess.ColorConvert(_propShadow.ShadowColor, ColorType));
				Rectangle rect = new Rectangle(_rect.Left + _propShadow.Offset_X , _rect.Top + _propShadow.Offset_Y,_rect.Width,_rect.Height);
				g.DrawString(time , _propFont.Font , sBrush , rect);
				sBrush.Dispose();				
			}
			g.DrawString(time , PropFont.Font , new SolidBrush( fr ) ,_rect);
			this.PropBorder.Paint(g , this , new Point( 0 , 0 ));
		}
		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// Stored colors are converted in place to the new color type, so the properties
			// change, not only what is painted.
			this.PropShadow.ShadowColor = ImageProcess.ColorConvert(this.PropShadow.ShadowColor , this.ColorType);
			this.PropStaticText.ForeColor = ImageProcess.ColorConvert(this.PropStaticText.ForeColor , this.ColorType);
			this.PropStaticText.BackColor = ImageProcess.ColorConvert(this.PropStaticText.BackColor , this.ColorType);
		}

		#region IAttributeXml 成員

		public Stream GetXml()
		{
			// Returns null if no resource with this name is embedded in the assembly.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_DisplayTime.DisplayTimeXml.xml");
		}
		#endregion
	}
}
