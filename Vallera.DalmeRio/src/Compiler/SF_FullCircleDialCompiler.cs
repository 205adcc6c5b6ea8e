/*
 * Writes a full-circle dial's settings to a binary stream after the base compiler has written the
 * shared component data. The fields go out in a fixed order: version, display variable, max and
 * min scale, angles, colors, scale divisions, fill, text options, needle color, color bands and
 * font. The reader must expect exactly this order. Scale limits and band end values are written by
 * WriterConstant at a width chosen from the display variable's data type. The font is also
 * registered in the resource data set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Compiler;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Project.F7000;
using Vallera.DalmeRio.Design;
using Vallera.DalmeRio.Component.Part;
using Vallera.DalmeRio.Property;


namespace Vallera.DalmeRio.Compiler{
	public class SF_FullCircleDialCompiler : SF_ComponentCompiler
{
		
	public SF_FullCircleDialCompiler() : base()
	{
	}

	/// <summary>
	/// Version tag written right after the base class data, ahead of all dial fields.
	/// </summary>
	private	const int _Version = 0x03e8;
	private const int _ID = 49;

	/// <summary>
	/// Returns the same object ID for every component passed in; c is not inspected.
	/// </summary>
	public	override int GetObjectID( Vallera.DalmeRio.Component.BaseComponent c)
	{
		return _ID;
	}

	public override void Compiler( Vallera.DalmeRio.Component.BaseComponent c,  DataSet resData,  System.IO.Stream stream)
	{
		base.Compiler(c, resData, stream);//保存基本类
		Vallera.DalmeRio.DataTypes cType;

		// The cast throws InvalidCastException unless c really is an SF_FullCircleDial.
		Vallera.DalmeRio.Component.SF_FullCircleDial dial = (Vallera.DalmeRio.Component.SF_FullCircleDial)c;
		// Wraps the same stream the base class wrote to, so the dial fields are appended after the
		// base record.
		System.IO.BinaryWriter writer = new BinaryWriter(stream);
		//取得数据类型
		cType = DataConvert.GetVarDataType(dial.PropCircleDial.Read.ID, resData);
		//保存版本号
		writer.Write(_Version);

		//显示变量
		writer.Write(DataConvert.VarGuidToInt(dial.PropCircleDial.Read.ID, resData));
		
		//最大常量

		if (dial.PropScale.MaxType == 0)
		{
			// MaxType 0 means a constant maximum: flag 0, then the constant, then the variable
			// index (which is still written).
			writer.Write(Convert.ToInt32(false));
			WriterConstant(writer, cType, dial.PropScale.Max_Constant);	
			writer.Write(DataConvert.VarGuidToInt(dial.PropScale.MaxVarID.ID, resData));
		}
		else
		{
			// For a variable maximum the flag is 1 and a 4-byte zero stands in for the constant.
			// Every branch of WriterConstant writes 4 bytes, so the record size is the same either
			// way.
			writer.Write(Convert.ToInt32(true));
			writer.Write(0);
			writer.Write(DataConvert.VarGuidToInt(dial.PropScale.MaxVarID.ID, resData));
		}
		//最小常量
		if (dial.PropScale.MinType == 0)
		{
			// Same layout as the maximum: flag, 4-byte constant or zero, then variable index.
			writer.Write(Convert.ToInt32(false));
			WriterConstant(writer, cType, dial.PropScale.Min_Constant);
			writer.Write(DataConvert.VarGuidToInt(dial.PropScale.MinVarID.ID, resData));
		}
		else
		{
			writer.Write(Convert.ToInt32(true));
			writer.Write(0);
			writer.Write(DataConvert.VarGuidToInt(dial.PropScale.MinVarID.ID, resData));
		}

		//起始角度
		writer.Write(dial.PropCircleDial.StartAngle);
		//扇形角度
		writer.Write(dial.PropCircleDial.SlantAngle);
		//弧颜色
		writer.Write(DataConvert.ColorToInt(dial.PropCircleDial.ScaleColor));
		
		//主分割度
		writer.Write(dial.PropCircleDial.MainScale);
		//副分割度
		writer.Write(dial.PropCircleDial.DeputyScale);
	
		//填充模式
		writer.Write(2);
		//前景色
		writer.Write(DataConvert.ColorToInt(dial.PropBrush.ForeColor));
		//背景色
		writer.Write(DataConvert.ColorToInt(dial.PropBrush.BackColor));
		//填充样式
		writer.Write(dial.PropBrush.FillStyle);
		
		//文字长度
		writer.Write(dial.PropScale.FigureLength);
		//文字距
		writer.Write(dial.PropScale.DotPosition);
		//是否显示数据
		writer.Write(Convert.ToInt32(dial.PropScale.IsShowFigure));
		//文字颜色
		writer.Write(DataConvert.ColorToInt(dial.PropScale.TextColor));
		//是否反向
		writer.Write(Convert.ToInt32(dial.PropScale.IsRevrerse));

		//指针颜色
		writer.Write(DataConvert.ColorToInt(dial.PropCircleDial.NeedleColor));
		
		//色带的数量
		writer.Write(dial.PropArea.AreaCount);
				

		//保存色带数据
		Prop_Brush[] p;
		// Brush always returns five entries, so AreaCount must be at most 5 and EndValue must hold
		// at least AreaCount values.
		p = Brush(dial);

		// Each band is 16 bytes: a 4-byte end value, fill style, foreground color and background
		// color.
		for(int  i = 0; i < dial.PropArea.AreaCount; i++)
		{
			//色带结束点
			WriterConstant(writer, cType, dial.PropArea.EndValue[i]);
			//样式
			writer.Write(p[i].FillStyle);
			//前景色
			writer.Write(DataConvert.ColorToInt(p[i].ForeColor));
			//背景色
			writer.Write(DataConvert.ColorToInt(p[i].BackColor));
                           
		}

		//保存文字
		StringProcess.WriteString(writer, dial.PropScale.PropFont.Font.Name);
		//保存文字大小
		writer.Write(dial.PropScale.PropFont.Font.Size);
		//字体样式
		writer.Write(DataConvert.FontStyleToInt(dial.PropScale.PropFont.Font.Style));
		// Adds the scale font to resData so it is recorded alongside the compiled resources.
		CompilerHelper.RegisterFont(resData, dial.PropScale.PropFont.Font);
           


	}
	/// <summary>
	/// 色带类
	/// </summary>
	/// <param name="dial"></param>
	/// <returns></returns>
 		private Prop_Brush[]  Brush(SF_CircleDial dial)
  		{
			// The band brushes are the five fixed properties PropBrush1..PropBrush5, in that
			// order.
			Prop_Brush[] p = new Prop_Brush[5];
			p[0]= dial.PropBrush1;
			p[1] = dial.PropBrush2;
			p[2] = dial.PropBrush3;
			p[3] = dial.PropBrush4;
			p[4] = dial.PropBrush5;
			return p;
		}

	/// <summary>
	/// 按数据类型写入常量
	/// </summary>
	/// <param name="writer">二进制流</param>
	/// <param name="type">数据类型</param>
	/// <param name="value">常量值</param>
		private void WriterConstant(BinaryWriter writer, Vallera.DalmeRio.DataTypes type, decimal value)
		{
			// Float values are written as a 4-byte single; the decimal is narrowed with normal
			// rounding.
			if (type == Vallera.DalmeRio.DataTypes.Float)
			{
				writer.Write((float)value);
				return;
			}
			//无符号类型
			if (((int)type & 0x80) == 0)
			{
				// Data types with bit 0x80 clear are treated as unsigned. Byte, Word and DWord are
				// clamped to 0..uint.MaxValue, so -5 becomes 0 and 5000000000 becomes 4294967295.
				switch (type)
				{
					case Vallera.DalmeRio.DataTypes.Byte:
					case Vallera.DalmeRio.DataTypes.Word:
					case Vallera.DalmeRio.DataTypes.DWord:
						if (value < 0)
						{
							value = 0;
						}
						if (value > uint.MaxValue)
						{
							value = uint.MaxValue;
						}
						break;
				}
				// The decimal-to-uint cast truncates fractions (3.7 becomes 3) and throws
				// OverflowException for values outside the uint range that were not clamped.
				writer.Write((uint)value);
				return;
			}
			//有符号类型
			switch (type)
			{
				// Signed types, including Long, are clamped to the int range and stored as 4
				// bytes.
				case Vallera.DalmeRio.DataTypes.Char:
				case Vallera.DalmeRio.DataTypes.Int:
				case Vallera.DalmeRio.DataTypes.Long:
					if (value < int.MinValue)
					{
						value = int.MinValue;
					}
					if (value > int.MaxValue)
					{
						value = int.MaxValue;
					}
					break;
			}
			// Truncates toward zero, so -2.9 becomes -2.
			writer.Write((int)value);
		}
	}
}
