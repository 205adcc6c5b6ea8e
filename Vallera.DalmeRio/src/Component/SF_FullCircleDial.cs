/*
 * Full-circle dial: the base dial configured to start at 90 degrees and sweep 360. Paint fills the
 * background according to the brush settings and measures the scale text. It then sizes the dial
 * to the smaller of the two dimensions and passes the geometry to the base DrawMeter. Saving
 * appends a version int after the base data, and loading reads and discards it. The hint names the
 * variable the dial reads.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component.Part;


namespace Vallera.DalmeRio.Component{
	public class SF_FullCircleDial : SF_CircleDial
{
        private const int VERSION = 1000;
                
        public SF_FullCircleDial() : base()
        {
			//扇形起始角度为90度
			base.PropCircleDial.StartAngle = 90;
			//扇形角度设为360度，为圆型表。
			base.PropCircleDial.SlantAngle = 360;
		}

        protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
        {
            base.OnSaveToStream(writer, args);
            //写入版本号
            writer.Write(2000);
        }

        /// <summary>
        /// Reads past the version int that OnSaveToStream appended, keeping later reads aligned.
        /// </summary>
        protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
        {
            base.OnLoadFromStream(reader, args);
            reader.ReadInt32();
        }

		/// <summary>
		///绘制仪表
		/// </summary>
		/// <param name="g">Graphics对象</param>
		/// <param name="SLength">刻度文字尺寸</param>
		/// <param name="origin">绘制原点</param>
		private void DrawFullCircleDial(Graphics g,SizeF SLength, Point origin)
		{
			DrawVariable v = new DrawVariable();

			double wi = 0;
			double he = 0;

			
			// The available radius is half the size minus the text width, divided by 1.15.
			// Example: Width 230, Height 300, text width 15. Then wi = 100/1.15 ≈ 87 and he =
			// 135/1.15 ≈ 117. Width wins, giving Caliber ≈ 174 and MaxCaliber = 115 - 7.5 = 107.5.
			wi = ( Width/2 - SLength.Width) / 1.15;
			he = ( Height/2 - SLength.Width) / 1.15;

            if (wi <= he)
            {//宽度作为半径
                v.Caliber = wi * 2;                
                v.MaxCaliber = Width / 2 - SLength.Width / 2.0f;
            }
            else
            {
                v.Caliber = he * 2;   
                v.MaxCaliber = Height / 2 - SLength.Width /2.0f;
            }

			DialPoint mOriginPoint = new DialPoint();

			//圆心对应的表面坐标//x
			mOriginPoint.X = origin.X + this.Width / 2;
			//y
			mOriginPoint.Y = origin.Y + this.Height / 2;

			v.point.X = origin.X + this.Width / 2;
			v.point.Y = origin.Y + this.Height / 2;

			// Nothing is drawn when the text leaves no room for the dial.
			if(v.Caliber <= 0)
			{
				return;
			}
			
			// The settings angles are mapped to DrawMeter's convention. A start of 90 gives
			// StartAngle 270, SlantAngle -360 and IndicatorAngle 450.
			v.StartAngle = 360 - this.PropCircleDial.StartAngle;
			v.SlantAngle = -this.PropCircleDial.SlantAngle;
			v.IndicatorAngle = this.PropCircleDial.StartAngle + this.PropCircleDial.SlantAngle;

			this.DrawMeter(g,v);

			
		}

		#region BaseComponent 成员

		public override string GetDefaultName()
		{
			return "CircleDial";
		}


		public override void Paint(DrawingEventArgs e)
		{
			Graphics g = e.Graphics;
             //填充色
			Point origin = new Point(0, 0);

			Rectangle rectD = new Rectangle(origin.X, origin.Y, this.Width, this.Height);
			// FillStyle 0 leaves the background unfilled and 1 fills it with the foreground color.
			// Values of 2 and up select hatch style FillStyle - 2, so 2 gives
			// HatchStyle.Horizontal.
			switch (PropBrush.FillStyle)
			{
				case 1:
				{
					Brush fillB = new SolidBrush(this.PropBrush.ForeColor);
					g.FillRectangle(fillB, rectD);
				}
					break;
				case 0:
						
					break;	
				default:
				{
					Brush fillB = new HatchBrush((HatchStyle)(PropBrush.FillStyle - 2), PropBrush.ForeColor, PropBrush.BackColor);
					g.FillRectangle(fillB, rectD);
				}
					break;
			}

			SizeF	SLength =	GetTextSize(g);

			DrawFullCircleDial(g, SLength, origin);
            
            //绘制边框
            PropBorder.Paint(g, this, origin);
		}

		#endregion

		#region ICheck 成员

		/// <summary>
		/// Returns "Read: " followed by the read variable's name, only "Read: " if the variable is
		/// not found, or an empty string outside a designer.
		/// </summary>
		public override string GetHint()
		{
			string strHint = "";
			if(this.DesignerHost != null)
			{
				VariableManager varManager = (VariableManager)base.DesignerHost.Project.GetManager("VariableManager");
				Variable var = varManager.GetVariable(PropCircleDial.Read.ID);
				
				if(var != null)
				{
					strHint = "Read: " + var.Name;
				}
				else
				{
					strHint = "Read: ";
				}
			}
			return strHint;
		}

		#endregion

}
}
