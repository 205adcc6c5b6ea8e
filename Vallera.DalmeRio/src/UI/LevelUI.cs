/*
 * A Label whose Paint handler draws everything itself. It clears to BackColor and fills the client
 * area with a linear gradient when LevelEnable is on, or with flat BackColor when it is off. It
 * then draws Text at a position worked out from TextAlign, optionally over a black shadow copy
 * shifted by Hatch pixels. Every property setter stores its value and calls ReDrew, which
 * invalidates the control, so each change is shown by the next LevelUI_Paint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace Vallera.DalmeRio.UI
{
	public class LevelUI:System.Windows.Forms.Label
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		//画图类
		Graphics g;
		/// <summary>
		/// Size of Text as measured in the last DrewString call; the alignment offsets are computed
		/// from it.
		/// </summary>
		SizeF SLength;
		//变量
		Color cr;
		/// <summary>
		/// First gradient colour, set through LevelFirstColor; cr holds the second.
		/// </summary>
		Color cl;
		bool BEnable;//设置文字是否显示浮雕效果.
		bool LEnable;//设置文字背景是否发生变化.
		private float m_degree;//标示器背景渐变方向
		/// <summary>
		/// The shadow copy is shifted by this amount on both axes; for example, 2 puts it 2 pixels
		/// right and 2 pixels down from the foreground text.
		/// </summary>
		int hatch=1;//浮雕的阴阳两起的间距。
		public LevelUI()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// LevelUI
			// 
			this.Name = "LevelUI";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LevelUI_Paint);

		}
		#endregion
		//属性区
		public bool LevelEnable 
			//返回控件是否支持背景渐变效果
		{
			get
			{
				return this.LEnable;
			}
			set
			{
				LEnable=value;
				ReDrew();
			}
		}
		public bool BatchEnable 
			//返回控件是否支持浮雕效果
		{
			get
			{
				return this.BEnable;
			}
			set
			{
				BEnable=value;
				ReDrew();
			}
		}
		public Color LevelFirstColor
			//返回(设置)背景的第一种颜色
		{
			get
			{
				return this.cl;
			}
			set
			{
				this.cl=value;
				ReDrew();
			}
		}
		public Color LevelLastColor
			//返回(设置)背景的第二种颜色
		{
			get
			{
				return this.cr;
			}
			set
			{
				this.cr=value;
				ReDrew();
			}
		}
		public float Degree
			//返回(设置)背景渐变的方向
		{
			get
			{
				return m_degree;
			}
			set
			{
				m_degree=value;
				ReDrew();
			}
		}
		public int Hatch
			//浮雕效果的间距
		{
			get
			{
				return hatch;
			}
			set
			{
				hatch=value;
				ReDrew();
			}

		}
		//方法区
		private void ReDrew()
		{
			// Invalidate only queues a repaint; the actual drawing happens later in LevelUI_Paint.
			Invalidate();
		}
		private void DrewLevel(System.Windows.Forms.PaintEventArgs p,Color firstColor,Color lastColor)
		{ 
			g=p.Graphics;	
			// The rectangle starts one pixel left of and above the client origin and ends at
			// Width/Height. For example, Width 100 covers x from -1 to 100, so the fill reaches
			// past the top and left edges.
			System.Drawing.Rectangle gradientBounds=new Rectangle(-1,-1,this.Width+1,this.Height+1);
			// LinearGradientBrush measures the angle clockwise from the x-axis: Degree 0 blends
			// firstColor to lastColor left to right, and 90 blends top to bottom.
			LinearGradientBrush gradientBrush=new LinearGradientBrush(gradientBounds,firstColor,lastColor,Degree);//渐变画刷
			g.FillRectangle(gradientBrush,gradientBounds);
		}
		private void DrewString(PaintEventArgs p,FontStyle fontstyle) 
		{ 
			g=p.Graphics;	
			// The text is measured with a font of the control's family and size but the requested
			// style, so that SLength matches the text drawn below.
			SLength=g.MeasureString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle));
			if(BEnable==false)
			{
				// The enum name picks the offsets. Left gives x=0, Center gives
				// (Width-SLength.Width)/2 and Right gives Width-SLength.Width, and y works the
				// same way with Height. For example, Width 100 and text 40 wide at TopCenter gives
				// x=30. Text wider than the control gets a negative x.
				switch(this.TextAlign.ToString())
				{
					case"TopLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,0);
						break;
					case"TopCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,0);		
						break;
					case"TopRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,0);		
						break;
					case"MiddleLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,(Height-SLength.Height)/2);
						break;
					case"MiddleCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,(Height-SLength.Height)/2);		
						break;
					case"MiddleRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,(Height-SLength.Height)/2);		
						break;
					case"BottomLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,Height-SLength.Height);
						break;
					case"BottomCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,Height-SLength.Height);		
						break;
						
					case"BottomRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,Height-SLength.Height);		
						break;
				}
			}
			else
			{
				// Emboss path: the black copy is drawn first at the aligned position plus hatch,
				// then the ForeColor copy goes on top at the plain position. Swapping the order
				// would hide the foreground. For example, MiddleCenter with Height 30, text 14
				// high and hatch 1 puts the shadow at y=9 and the text at y=8.
				switch(this.TextAlign.ToString())
				{
					case"TopLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),hatch,hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,0);
						break;
					case"TopCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),(Width-SLength.Width)/2+hatch,hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,0);		
						break;
					case"TopRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),Width-SLength.Width+hatch,hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,0);		
						break;
					case"MiddleLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),hatch,(Height-SLength.Height)/2+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,(Height-SLength.Height)/2);
						break;
					case"MiddleCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),(Width-SLength.Width)/2+hatch,(Height-SLength.Height)/2+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,(Height-SLength.Height)/2);		
						break;
					case"MiddleRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),Width-SLength.Width+hatch,(Height-SLength.Height)/2+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,(Height-SLength.Height)/2);		
						break;
					case"BottomLeft":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),hatch,Height-SLength.Height+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),0,Height-SLength.Height);
						break;
					case"BottomCenter":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),(Width-SLength.Width)/2+hatch,Height-SLength.Height+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),(Width-SLength.Width)/2,Height-SLength.Height);		
						break;
					case"BottomRight":
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(Color.Black),Width-SLength.Width+hatch,Height-SLength.Height+hatch);
						g.DrawString(this.Text,new Font(Font.FontFamily,Font.Size,fontstyle),new SolidBrush(this.ForeColor),Width-SLength.Width,Height-SLength.Height);		
						break;
				}
			}
		}
		//Paint事件
		private void LevelUI_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Clearing first means the handler repaints the whole surface rather than layering
			// over earlier drawing.
			e.Graphics.Clear(BackColor);
			if (LEnable==true)
			{
				cl=LevelFirstColor;
				cr=LevelLastColor;
				DrewLevel(e,cl,cr);
				DrewString(e,Font.Style);
			}
			else
			{
				// With both colours set to BackColor the gradient brush fills a solid colour, so
				// text is still drawn over a uniform background.
				DrewLevel(e,BackColor,BackColor);
				DrewString(e,Font.Style);
			}
		}
	}


}
