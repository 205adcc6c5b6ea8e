/*
 * An ellipse component filled and outlined from its Prop_Brush and Prop_Pen. Saving writes the
 * base data, then an Int32 marker, then the brush and then the pen. Loading reads the same
 * sequence and discards the marker. Hit testing and painting both inset the ellipse by half the
 * pen width. A FillStyle of 0 means no fill, 1 a solid fill, and 2 or more a hatch fill. DialPoint
 * and EndValueVariable are plain holders of public fields.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;

namespace Vallera.DalmeRio.Component
{
	public class SF_Circle : SF_Component,IAttributeXml
	{
		private const Int32  VERSION = 1000;
		private Vallera.DalmeRio.Property.Prop_Brush _PropBrush=null;
		private Vallera.DalmeRio.Property.Prop_Pen _PropPen=null;
		public Vallera.DalmeRio.Property.Prop_Brush PropBrush
		{
			get {return _PropBrush;}
		}
		public Vallera.DalmeRio.Property.Prop_Pen PropPen
		{
			get {return _PropPen;}
		}
		public bool FillFlag =true;
		public bool PenFlag = true;
		/// <summary>
		/// These brush and pen fields only hold objects during Paint, which disposes them before it
		/// returns.
		/// </summary>
		private SolidBrush _Sb;//SoildBrush
		private System.Drawing.Drawing2D.HatchBrush _Hb;//HatchBrush
		private Pen _CirclePen;
		public SF_Circle():base()
		{
			_PropBrush=new Prop_Brush();
			_PropPen=new Prop_Pen();
		}

		#region 组件容器镜像序列化/反序列化及程序集库中的容器序列化/反序列化

		protected override void OnSaveToStream(PersistentWriter writer,ComponentPersistentArgs args)
		{
            base.OnSaveToStream(writer, args);
            // OnLoadFromStream reads this Int32 and throws it away, so the two methods must change
            // together.
            writer.Write(2000);
			_PropBrush.SaveToStream(writer,args);
			_PropPen.SaveToStream(writer,args);
		}

		protected override void OnLoadFromStream(PersistentReader reader,ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader,args);
			reader.ReadInt32();
			_PropBrush.LoadFromStream(reader,args);
			_PropPen.LoadFromStream(reader,args);
		}

		#endregion

		/// <summary>
		/// The bounding box is tested first, with the right and bottom edges excluded. Then comes
		/// the ellipse inset by half the pen width: for Left 0, Width 100 and pen width 4, the
		/// ellipse starts at 2 and is 96 wide.
		/// </summary>
		public override bool IsRegion(Point pos)
		{
			if(!Visible)
			{
				return false;
			}
			if(pos.X>=this.Left && pos.X<this.Left+this.Width && pos.Y>=this.Top && pos.Y<this.Top+this.Height)
			{
				GraphicsPath gp=new GraphicsPath();
				gp.AddEllipse(this.Left+this.PropPen.Width/2,this.Top+this.PropPen.Width/2,this.Width-this.PropPen.Width,this.Height-this.PropPen.Width);
				// With no fill, only a point within the pen width of the outline counts as a hit.
				// With any fill, the whole interior counts.
				if(this.PropBrush.FillStyle==0)
				{
					Pen hit=new Pen(this.PropPen.ForeColor,(float)this.PropPen.Width);
					if(gp.IsOutlineVisible(pos,hit))
						return true;
				}
				else if(this.PropBrush.FillStyle>=1)
				{
					if(gp.IsVisible(pos))
						return true;
				}
			}
			return false;
		}
		public override void Paint(DrawingEventArgs e)
		{
			Point pos=new Point(0,0);
			Graphics g=e.Graphics;
			Color penColor=ImageProcess.ColorConvert(this.PropPen.ForeColor,ColorType);
			Color brushForeColor=ImageProcess.ColorConvert(this.PropBrush.ForeColor,ColorType);
			Color barushBackColor=ImageProcess.ColorConvert(this.PropBrush.BackColor,ColorType);
			switch(this.PropBrush.FillStyle)
			{
				case 0:
					break;
				case 1:
					_Sb = new SolidBrush(this.PropBrush.ForeColor);
					g.FillEllipse(_Sb ,pos.X+this.PropPen.Width/2,pos.Y+this.PropPen.Width/2,this.Width-this.PropPen.Width,this.Height-this.PropPen.Width);
					_Sb.Dispose();
					break;
				
				default:
					if(this.PropBrush.FillStyle>=2)
					{
						// The hatch style is FillStyle minus 2, so FillStyle 2 gives HatchStyle
						// value 0 (Horizontal).
						_Hb=new System.Drawing.Drawing2D.HatchBrush((HatchStyle)(this.PropBrush.FillStyle-2),brushForeColor,barushBackColor);
						g.FillEllipse(_Hb,pos.X+this.PropPen.Width/2,pos.Y+this.PropPen.Width/2,this.Width-this.PropPen.Width,this.Height-this.PropPen.Width);
						_Hb.Dispose();
					}
					break;
			}

			//创建画笔	
			switch(this.PropPen.Style)
			{
				// PenStyle.Nothing still draws an outline, using a transparent pen of the same
				// width.
				case PenStyle.Nothing:
					_CirclePen =new System.Drawing.Pen(Color.Transparent,(float)this.PropPen.Width);
					break;
				case PenStyle.Solid:
					_CirclePen =new System.Drawing.Pen(penColor,(float)this.PropPen.Width);
					break;
			}
			//画边框
			g.DrawEllipse(_CirclePen,pos.X+this.PropPen.Width/2,pos.Y+this.PropPen.Width/2,this.Width-this.PropPen.Width,this.Height-this.PropPen.Width);
			// The border is painted after the ellipse, so it lies on top of it.
			this.PropBorder.Paint(g,this,pos);	
			_CirclePen.Dispose();
		}

		public override string GetDefaultName()
		{
			return "Circle";
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// The stored colours are converted in place, so later reads already get the colours
			// for the new depth.
			this._PropBrush.BackColor=ImageProcess.ColorConvert(this._PropBrush.BackColor,ColorType);
			this._PropBrush.ForeColor=ImageProcess.ColorConvert(this._PropBrush.ForeColor,ColorType);
			this._PropPen.ForeColor=ImageProcess.ColorConvert(this._PropPen.ForeColor,ColorType);
		}

		#region IAttributeXml 成员

		public System.IO.Stream GetXml()
		{
			// GetManifestResourceStream returns null when no resource with this name is embedded.
			return this.GetType().Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Circle.CircleXml.xml");
		}

		#endregion
	}

	#region DialPoint类
	/// <summary>
	/// DialPoint类定义了仪表的两个点
	/// </summary>
	public class DialPoint
	{
		public double X;
		public double Y;
		public DialPoint(){} 
	}
	#endregion
	#region EndvalueVariable类
	/// <summary>
	/// EndValueVariable类定义了仪表，指针变量的结束点值、颜色、形状等值
	/// </summary>
	public class EndValueVariable
	{
		public decimal EndValue;
		public Color ForeColor;
		public Color BackColor;
		public int FillStyle;
		public EndValueVariable(){}
	}
	#endregion
}
