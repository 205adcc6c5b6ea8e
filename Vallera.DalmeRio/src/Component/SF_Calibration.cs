/*
 * Draws a linear scale component: a row or column of main and sub tick marks along one edge, with
 * optional numeric labels on the main ticks. Paint stores the Graphics in a field, measures the
 * widest label, draws the ticks with DrawScale, and then draws labels with DrawText, using the
 * tick length DrawScale returns. Label strings are built by rounding each value to an integer with
 * RoundOff. GetDotText and TextCount then cut or pad the digits to FigureLength and insert a
 * decimal point DotPosition digits from the right. Save and load stream the base data, a version
 * marker, then the scale and value property blocks in a fixed order.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Property;
using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Component
{
	/// <summary>
	/// 圆形刻度的刻度部分
	/// </summary>
	public class SF_Calibration : SF_Component, IAttributeXml
	{
		#region 属性变量定义

		//版本
		private const int VERSION = 1001;

		//绘图工具
		private Graphics _g;

		//自定义属性
		private Prop_Scale _propscale;
		private Prop_Value _propvalue;

		#endregion

		/// <summary>
		/// 显示数值圆形精度刻度，初始化相关属性
		/// </summary>
		public SF_Calibration()
		{
			// New instances default to right-aligned labels at 8.25 points in the current font
			// family.
			_propscale = new Prop_Scale();
			_propvalue        = new Prop_Value();

			_propvalue.ValueFont.Align = ContentAlignment.MiddleRight;
			_propvalue.ValueFont.Font = new Font(_propvalue.ValueFont.Font.FontFamily,8.25f);
		}
			
		#region 属性访问器(此部分非属性且工具不需要序列化的属性)

		/// <summary>
		/// 矩形刻度的外观属性
		/// </summary>
		public Prop_Scale PropScale
		{
			get{return _propscale;}
			set{_propscale = value;}
		}

		/// <summary>
		/// 数值设定对象
		/// </summary>
		public Prop_Value PropValue
		{
			get{return _propvalue;}
			set{_propvalue = value;}
		}
		#endregion

		#region 组件保存 Save 加载 Load 及序列化函数

		/// <summary>
		/// 保存组件信息，实现的时按顺序保存各种属性。
		/// 保存顺序: 版本，组件ID， 读取变量，属性值
		/// </summary>
		/// <param name="writer">二进制数据流,保存组件属性值</param>
		/// <param name="args">组件信息值</param>
		protected override void OnSaveToStream(PersistentWriter writer, ComponentPersistentArgs args)
		{
			base.OnSaveToStream(writer, args);
			
			// Writes the constant 2000 as a marker between the base data and the two property
			// blocks. OnLoadFromStream reads one int at the same point, so both methods must keep
			// this order.
			writer.Write(2000);				

			_propscale.SaveToStream(writer, args);
			_propvalue.SaveToStream(writer, args);
		}

		/// <summary>
		/// 导入组件信息，实现的时按顺序导入组件的所有属性。
		/// 保存顺序: 版本，组件ID， 读取变量，属性值
		/// </summary>
		/// <param name="reader">二进制数据流</param>
		/// <param name="args">组件传入的信息值</param>
		protected override void OnLoadFromStream(PersistentReader reader, ComponentPersistentArgs args)
		{
			base.OnLoadFromStream (reader, args);
			
			// The version read here does not change the path: both property blocks are always read
			// in save order.
			int version = reader.ReadInt32();

			_propscale.LoadFromStream(reader, args);
			_propvalue.LoadFromStream(reader, args);
		}

		#endregion

		#region 构造函数

		/// <summary>
		/// 返回组件默认的前缀名
		/// </summary>
		/// <returns>组件前缀名</returns>
		public override string GetDefaultName()
		{
			return "Calibration";
		}	

		/// <summary>
		/// 组件绘图方法.
		/// </summary>
		/// <param name="e">绘图面板和绘图工具</param>
		public override void Paint( DrawingEventArgs e)
		{
			// DrawScale, DrawText and both GetTextSize overloads use _g, so they can only run
			// during Paint.
			_g = e.Graphics;

			//获得以大的数值长度为准的数据区域
			SizeF TextSize = GetTextSize();
			SizeF DotSize = GetTextSize("0");

			// For italic fonts, label width is widened by half the larger side of the measured
			// "0". Example: a "0" of 6 by 12 adds 6.
			float AddWidth = 0;
			//绘制正负号和小数点的长度补偿。
			if(_propvalue.ValueFont.Font.Italic)
			{
				if(DotSize.Width > DotSize.Height)
				{
					AddWidth = DotSize.Width / 2;
				}
				else
				{
					AddWidth = DotSize.Height / 2;				
				}
				TextSize.Width += AddWidth;
			}
			// DrawScale returns the main tick length, and the label pass uses it to place text
			// beside the ticks.
			float LineWidth = DrawScale(TextSize,new Point(0,0));
			if(_propvalue.IsShow)
			{
				DrawText(DotSize,LineWidth,new Point(0,0));
			}
			PropBorder.Paint(_g,this,new Point(0,0));
		}

		protected override void OnDisplayColorDepthChanged()
		{
			base.OnDisplayColorDepthChanged ();
			// Each stored colour is converted in place to the current ColorType, so the component
			// keeps drawing in the new colour depth.
			_propscale.MainScaleColor.ForeColor = ImageProcess.ColorConvert(_propscale.MainScaleColor.ForeColor,ColorType);
			_propscale.SubScaleColor.ForeColor = ImageProcess.ColorConvert(_propscale.SubScaleColor.ForeColor,ColorType);
			_propvalue.ValueText.ForeColor = ImageProcess.ColorConvert(_propvalue.ValueText.ForeColor,ColorType);
		}
		#endregion

		#region 版本实现区

		/// <summary>
		/// Rebuilds both property objects from serialized pen, font and text entries stored under
		/// the keys MPropPen, SPropPen, PropFont and PropText.
		/// </summary>
		private void Load_Version(SerializationInfo info, StreamingContext context)
		{
			//反序列化时加载的属性
			Prop_Pen  MProp = (Prop_Pen)info.GetValue("MPropPen", typeof(Prop_Pen));  
			Prop_Pen  SProp = (Prop_Pen)info.GetValue("SPropPen", typeof(Prop_Pen));
			Prop_Font PFont = (Prop_Font)info.GetValue("PropFont", typeof(Prop_Font));
			Prop_Text PText = (Prop_Text)info.GetValue("PropText", typeof(Prop_Text));

			_propscale   = new Prop_Scale();
			_propvalue       = new Prop_Value();

			_propscale.MainScaleColor = MProp;
			_propscale.SubScaleColor = SProp;
			_propvalue.ValueFont = PFont;
			_propvalue.ValueText = PText;
		}

		#endregion

		#region 方法区	
		/// <summary>
		///  绘刻度函数
		/// </summary>
		/// <param name="TextSize">数值显示区域的宽度</param>
		/// <param name="origin">绘图的基准点。</param>
		/// <returns>绘图的基础线宽</returns>
		private float DrawScale(SizeF TextSize, Point origin)
		{
			// Sub ticks lie between neighbouring main ticks. Example: MainScaleSum 5 and
			// SubScaleSum 4 give 4*4+5 = 21 lines, so spacing is the span divided by 20.
			int LineCount = _propscale.SubScaleSum *(_propscale.MainScaleSum-1) + _propscale.MainScaleSum;		
			float AddHeigth = 0;
			float LineWidth =0;

			Pen pen = new Pen(_propscale.MainScaleColor.ForeColor,(float)_propscale.LineHeigth);

			//根据刻度的方向
			if( (_propscale.Direction == Directions.Up) || (_propscale.Direction == Directions.Down) )
			{				
				AddHeigth = (float)Width/(LineCount-1);
				if(_propvalue.IsShow)
				{
					// When labels are shown, ticks leave room for the label height plus a 3-pixel
					// gap. Vertical layouts subtract the label width instead.
					LineWidth = Height - TextSize.Height - 3;
				}
				else
				{
					LineWidth = Height;
				}
			}
			else
			{
				AddHeigth = (float)Height/(LineCount-1);
				if(_propvalue.IsShow)
				{
					LineWidth = Width - TextSize.Width - 3;
				}
				else
				{
					LineWidth = Width;
				}
			}
			
			//绘制边框
			if(_propscale.IsShowPerch)
			{
				// The optional baseline runs along the edge the ticks grow from. The right and
				// bottom edges use Width-1 or Height-1 so the line stays inside the control.
				switch(_propscale.Direction)
				{
					case Directions.Up:
						_g.DrawLine(pen,origin.X,origin.Y + Height-1,origin.X + Width,origin.Y + Height-1);
						break;
					case Directions.Down:
						_g.DrawLine(pen,origin.X,origin.Y,origin.X + Width,origin.Y);
						break;
					case Directions.Right:
						_g.DrawLine(pen,origin.X + Width-1,origin.Y,origin.X + Width-1,origin.Y + Height);
						break;
					case Directions.Left:
						_g.DrawLine(pen,origin.X, origin.Y,origin.X, origin.Y+Height);
						break;
				}
			}

			//依据线的个数循环绘线
			for (int count = 0; count < LineCount; count ++)
			{				
				if (count % (_propscale.SubScaleSum+1) == 0)
				{
					pen = new Pen(_propscale.MainScaleColor.ForeColor,(float)_propscale.LineHeigth);
					DrawLine(pen,LineWidth,AddHeigth,count,LineCount,origin);					
				}
				else
				{
					pen = new Pen(_propscale.SubScaleColor.ForeColor,(float)_propscale.LineHeigth);
					DrawLine(pen,LineWidth/2,AddHeigth,count,LineCount,origin);
				}
			}

			return LineWidth;
		}


		/// <summary>
		/// 绘每一条的刻度线，附带修正线的长度
		/// </summary>
		/// <param name="pen">线条画笔</param>
		/// <param name="LineWidth">线的高度值</param>
		/// <param name="AddHeigth">刻度间的间距</param>
		/// <param name="count">循环的相关值</param>
		/// <param name="MaxCount">界线所有值</param>
		/// <param name="origin">刻度绘制的基准点</param>
		private void DrawLine(Pen pen, float LineWidth, float AddHeigth, int count, int MaxCount, Point origin)
		{
			PointF FirstPoint = PointF.Empty;
			PointF SecoundPoint = PointF.Empty;

			//修正字符与刻度间的间距
			switch(_propscale.Direction)
			{
				case Directions.Up:
						FirstPoint.X = origin.X + count * AddHeigth;
						FirstPoint.Y = origin.Y + Height;
						SecoundPoint.X = origin.X + count * AddHeigth;
						SecoundPoint.Y = origin.Y + Height - LineWidth;
						// The last tick is pinned to the far edge, so float spacing cannot push it
						// outside the control.
						if (count == MaxCount-1)
						{
							FirstPoint.X = origin.X + Width-1;	
							SecoundPoint.X = origin.X + Width-1;
						}
					break;
				case Directions.Down:
						FirstPoint.X = origin.X + count * AddHeigth;
						FirstPoint.Y = origin.Y;
						SecoundPoint.X = origin.X + count * AddHeigth;
						SecoundPoint.Y = origin.Y + LineWidth ;
						if (count == MaxCount-1)
						{
							FirstPoint.X = origin.X + Width-1;	
							SecoundPoint.X = origin.X + Width-1;
						}
					break;
				case Directions.Right:
						FirstPoint.X = origin.X + Width;
						FirstPoint.Y = origin.Y + count * AddHeigth;
						SecoundPoint.X = origin.X + Width - LineWidth;
						SecoundPoint.Y = origin.Y + count * AddHeigth;
						if(count == MaxCount-1)
						{
							FirstPoint.Y = origin.Y + Height-1;
							SecoundPoint.Y = origin.Y + Height-1;
						}
					break;
				case Directions.Left:			
						FirstPoint.X = origin.X;
						FirstPoint.Y = origin.Y + count * AddHeigth;
						SecoundPoint.X = origin.X + LineWidth;
						SecoundPoint.Y = origin.Y + count * AddHeigth;
						if(count == MaxCount-1)
						{
							FirstPoint.Y = origin.Y + Height-1;
							SecoundPoint.Y = origin.Y + Height-1;
						}
					break;
			}

			_g.DrawLine(pen,FirstPoint,SecoundPoint);
		}

		/// <summary>
		/// 显示数值部分的文字绘制
		/// </summary>
		/// <param name="CharSize">数值的描述(-000.0)</param>
		/// <param name="LineWidth">线的长度</param>
		/// <param name="origin">刻度绘制的基础点</param>
		private void DrawText(SizeF CharSize, float LineWidth, Point origin)
		{
			int LineCount = _propscale.SubScaleSum *(_propscale.MainScaleSum-1) + _propscale.MainScaleSum;		
			float AddHeigth = (float)Height/(LineCount-1);
			// Value step per line. Example: MinValue 0, MaxValue 100 and 21 lines give 5 per line.
			float Value = (float)((_propvalue.MaxValue - _propvalue.MinValue)/(LineCount-1));	
			string text = null;

			//水平的线
			if( (_propscale.Direction == Directions.Up) || (_propscale.Direction == Directions.Down) )
			{				
				AddHeigth = (float)Width/(LineCount-1);
			}

			//依据线的数量循环绘制文字
			for (int count = 0; count < LineCount; count ++)
			{				
				if (count % (_propscale.SubScaleSum+1) == 0)
				{
					//依据数据反向绘制
					if(_propvalue.IsReverse)
					{
						// Reversed labels rise with count, and the last tick shows MaxValue
						// exactly. Example: count 5 gives 0+5*5 = 25.
						if(count == LineCount-1)
						{
							text = GetDotText(Convert.ToString(_propvalue.MaxValue));
						}
						else
						{
							text = GetDotText(RoundOff((float)_propvalue.MinValue + count * Value).ToString());
						}
					}
					else
					{
						// Normal labels fall with count, and tick 0 shows MaxValue exactly.
						// Example: count 5 of 21 gives 0+(20-5)*5 = 75.
						if(count == 0)
						{
							text = GetDotText(Convert.ToString(_propvalue.MaxValue));
						}
						else
						{
							text = GetDotText(RoundOff((float)_propvalue.MinValue + (LineCount-1-count) * Value).ToString());
						}
					}
					DrawText(CharSize,text,AddHeigth,LineWidth,count,LineCount-1,origin);
				}
			}
		}

		/// <summary>
		/// 显示数值部分的文字基础绘制
		/// </summary>
		/// <param name="CharSize">数值的描述(-000.0)</param>
		/// <param name="Text">应显示的数值</param>
		/// <param name="AddHeigth">刻度间的高度，此时已经是正负区分的刻度间高度</param>
		/// <param name="LineWidth">刻度的高度值</param>
		/// <param name="count">循环的相关值</param>
		/// <param name="MaxCount">界线所有值</param>
		/// <param name="origin">绘制的基础点</param>
		private void DrawText(SizeF CharSize, string Text, float AddHeigth,float LineWidth, int count, int MaxCount, Point origin)
		{
			// Uses the same typographic format as GetTextSize, so measured and drawn sizes agree.
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();							
			Brush brush = new SolidBrush(_propvalue.ValueText.ForeColor);
			PointF TextPoint = PointF.Empty;
			SizeF  Textsize = GetTextSize(Text);

			if(_propvalue.ValueFont.Font.Italic)
			{
				float AddWidth = 0;
				//绘制正负号和小数点的长度补偿。
				if(CharSize.Width>=CharSize.Height)
				{
					AddWidth = CharSize.Width / 2;
				}
				else
				{
					AddWidth = CharSize.Height/2;				
				}
				Textsize.Width += AddWidth;
			}

			switch (_propscale.Direction)
			{
				case Directions.Up:
					TextPoint.Y = origin.Y;
					// In horizontal layouts, labels are placed from the right: count 0 sits flush
					// right, MaxCount flush left, and others centred at (MaxCount-count) spacings
					// from the left.
					if (count == 0)
					{
						//数据的最左端，矩形向左移,零位需要特殊处理。
						TextPoint.X = origin.X + Width - Textsize.Width;	
					}
					else if (count == MaxCount)
					{
						TextPoint.X = origin.X;
					}
					else
					{
						TextPoint.X = origin.X + (Convert.ToInt32(Math.Ceiling(((MaxCount - count) * AddHeigth))) - Textsize.Width/2);							
					}
					break;
				case Directions.Down:
					TextPoint.Y = origin.Y + (Height - Textsize.Height);
					if (count == 0)
					{
						//数据的最左端，矩形向左移
						TextPoint.X = origin.X + Width - Textsize.Width;	
					}
					else if (count == MaxCount)
					{
						TextPoint.X = origin.X;
					}
					else
					{
						TextPoint.X = origin.X + (Convert.ToInt32(Math.Ceiling(((MaxCount - count) * AddHeigth))) - Textsize.Width/2);								
					}
					break;
				case Directions.Right:
					// Right-facing labels sit left of the ticks with a 3-pixel gap. Vertically,
					// labels are centred on their tick, with the first flush top and the last
					// flush bottom.
					TextPoint.X = origin.X + ((Width - LineWidth - Textsize.Width)-3);
					//-3是因为0-3的间距
					if (count == 0)
					{							
						TextPoint.Y = origin.Y;
					}
					//数据的最底端，矩形向下调，此情况下才需要对数值的长度进行补偿。
					else if (count == MaxCount)
					{
						TextPoint.Y = origin.Y + Height - Textsize.Height;
					}
					else
					{
						TextPoint.Y = origin.Y + (Convert.ToInt32(Math.Ceiling((count * AddHeigth))) - Textsize.Height/2);
					}
					break;
				case Directions.Left:
					// Left-facing labels are right-aligned to the control's far edge, opposite the
					// ticks.
					TextPoint.X = origin.X + (Width - Textsize.Width);
					if (count == 0)
					{							
						TextPoint.Y = origin.Y;
					}
					//数据的最底端，矩形向下调，此情况下才需要对数值的长度进行补偿。
					else if (count == MaxCount)
					{
						TextPoint.Y = origin.Y + Height - Textsize.Height;
					}
					else
					{
						TextPoint.Y = origin.Y + (Convert.ToInt32(Math.Ceiling((count * AddHeigth))) - Textsize.Height/2);
					}
					break;
			}

			_g.DrawString(Text,_propvalue.ValueFont.Font,brush,TextPoint,format);
		}

		/// <summary>
		/// 依据小数点的设置值，取得表件显示最大的文本长度
		/// </summary>
		/// <returns>数值显示的最大值</returns>
		private SizeF GetTextSize()
		{					
			string MaxText = GetDotText(Convert.ToString(_propvalue.MaxValue));
			string MinText = GetDotText(Convert.ToString(_propvalue.MinValue));

			SizeF size;

			// The longer formatted string by character count sets the reserved label area.
			if(MaxText.Length > MinText.Length)
			{
				size = GetTextSize(MaxText);	
			}
			else
			{
				size = GetTextSize(MinText);
			}

			return size;
		}

		/// <summary>
		/// 获得指定字符串的字符占用区域
		/// </summary>
		/// <param name="text">只带小数点的值字符串</param>
		/// <returns>区域大小</returns>
		private SizeF GetTextSize(string text)
		{
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();				
			// int.MaxValue width keeps the text from wrapping while it is measured.
			return _g.MeasureString(text,_propvalue.ValueFont.Font,int.MaxValue,format);
		}

		/// <summary>
		/// 给传入的字符串添加小数点
		/// </summary>
		/// <param name="Value">文本串</param>
		/// <returns>带小数点的文本串</returns>
		private string GetDotText(string Value)
		{
			string FullText = Value;

			// The minus sign is assumed to be the first character. It is removed before formatting
			// and put back after, so it never counts toward FigureLength.
			if(FullText.IndexOf("-") != -1)
			{
				FullText = FullText.Remove(0,1);
				FullText = TextCount(FullText);
				FullText = "-" + FullText;
			}
			else
			{
				FullText = TextCount(FullText);
				if(FullText == "")
				{
					FullText = "0";
				}
			}
			return FullText;
		}

		/// <summary>
		/// 文本串的截取和补0
		/// </summary>
		/// <param name="text">需处理的文本串</param>
		/// <returns>处理后的文本串</returns>
		private string TextCount(string text)
		{
			//大于固定长度的裁剪
			if(text.Length > _propvalue.FigureLength)
			{
				//裁剪
				text = text.Substring(
					text.Length - _propvalue.FigureLength, _propvalue.FigureLength);

				// Too-long text keeps its last FigureLength digits. Example: FigureLength 5,
				// DotPosition 2, "1234567" becomes "34567", then "345.67".
				if(_propvalue.DotPosition == 0)
					return text;

				//加小数点
				text = text.Insert( _propvalue.FigureLength - _propvalue.DotPosition,"."); 
			}
			//小于固定长度的补0
			else if(text.Length < _propvalue.FigureLength)
			{
				if(_propvalue.DotPosition == 0) return text;

				//小数点的位置后应该有几个0
				if(text.Length <= _propvalue.DotPosition)
				{
					// Short text is zero-padded so one digit stays before the point. Example:
					// DotPosition 2, "7" becomes "007", then "0.07".
					int count = _propvalue.DotPosition + 1 - text.Length;

					for(int i = 0; i < count; i ++)
					{
						text = text.Insert(0,"0");
					}

					text = text.Insert(1,".");
				}
				else
				{
					// Example: DotPosition 2, "123" becomes "1.23".
					text = text.Insert(text.Length - _propvalue.DotPosition,".");
				}
			}
			//等于长度的补0
			else
			{
				if(_propvalue.DotPosition == 0) return text;

				// Example: FigureLength 5, DotPosition 2, "12345" becomes "123.45".
				text = text.Insert( _propvalue.FigureLength - _propvalue.DotPosition,"."); 	
			}

			return text;
		}

		/// <summary>
		/// 对给出的数值进行4舍5入计算
		/// </summary>
		/// <param name="source">目标数值</param>
		/// <returns>目标数值</returns>
		private int RoundOff(double source)
		{
			bool Minus = false;
			string FullText = Convert.ToString(source);

			//非字符串的情况
			if(FullText.LastIndexOf("E") != -1)
			{
				// Text in exponent form is not parsed and gives 0.
				return 0;
			}

			//整数
			if(FullText.IndexOf(".") == -1)
			{
				return Convert.ToInt32(source);
			}

			//负数
			if(FullText.IndexOf("-") != -1)
			{
				FullText = FullText.Remove(0,1);
				Minus = true;
			}

			//小数点后的第一位
			int nextfirstPos = FullText.IndexOf(".");
			// Only the first decimal digit decides the rounding. The integer part is kept and
			// raised by one when that digit is 5 or more.
			char nextfirstValue = Convert.ToChar(FullText.Substring(nextfirstPos+1,1));
			//小数点前的截取
			FullText = FullText.Substring(0,nextfirstPos);

			//做4舍5入运算
			if(nextfirstValue >= '5')
			{
				// The magnitude is rounded before the sign is restored, so halves round away from
				// zero. Example: -2.5 becomes 2, then 3, then -3.
				FullText = Convert.ToString(Convert.ToInt32(FullText) + 1);
			}

			//负数的添加
			if(Minus)
			{
				FullText = FullText.Insert(0,"-");
			}

			//返回目标数值
			return Convert.ToInt32(FullText);
		}
		#endregion

		#region IAttributeXml 接口实现
		//IAttributeXml 接口
		//提供 GetXml 接口，向选择窗口提供组件属性的说明文件
		//这些功能用于开放给工具使用
        public System.IO.Stream GetXml()
        {
            Type type = this.GetType();
            // Returns the embedded XML resource that describes the component's properties, or null
            // if the assembly has no resource of that name.
            return type.Assembly.GetManifestResourceStream("Vallera.DalmeRio.Component.SF_Calibration.CalibrationXml.xml");
        }

		#endregion
	}
}
