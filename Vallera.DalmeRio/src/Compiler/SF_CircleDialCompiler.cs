/*
 * Writes a circle dial component to a binary stream as object type 48, after the base compiler
 * writes its own part. The dial fields follow in a fixed order with no tags: version, direction,
 * read variable, max and min limits, angles and scale, brush, scale text settings, the colored
 * areas, and the scale font. The font is also registered in the resource data. Limit and area
 * constants are encoded by WriterConstant in the read variable's data type, so that type is looked
 * up before anything is written.
 */
using System;
using System.IO;
using System.Data;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_CircleDialCompiler : SF_ComponentCompiler
	{
		const int _Version	= 1000;
		const int _ID		= 48;

		public SF_CircleDialCompiler()
		{
		}

		#region SmartForm.SmartPanel IObjectCompiler
		override public int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		override public void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);
			DataTypes		type;
			SF_CircleDial	d	= (SF_CircleDial)c;
			BinaryWriter	w	= new BinaryWriter(stream);

			type	= DataConvert.GetVarDataType(d.PropCircleDial.Read.ID, resData);

			w.Write(_Version);	//Version
			w.Write((int)d.PropCircleDial.MeterDirection);
			w.Write(DataConvert.VarGuidToInt(d.PropCircleDial.Read.ID, resData));	//ReadVarID

			// MaxType 0 means a constant limit: the flag is false and the constant follows.
			// Otherwise the flag is true and a 0 placeholder follows. WriterConstant also writes 4
			// bytes, so both branches keep the same layout, and the variable ID comes after in
			// either case.
			if(d.PropScale.MaxType == 0)
			{
				w.Write(Convert.ToInt32(false));
				WriterConstant(w, type, d.PropScale.Max_Constant);
				w.Write(DataConvert.VarGuidToInt(d.PropScale.MaxVarID.ID, resData));
			}
			else
			{
				w.Write(Convert.ToInt32(true));
				w.Write(0);
				w.Write(DataConvert.VarGuidToInt(d.PropScale.MaxVarID.ID, resData));
			}

			if(d.PropScale.MinType == 0)
			{
				w.Write(Convert.ToInt32(false));
				WriterConstant(w, type, d.PropScale.Min_Constant);
				w.Write(DataConvert.VarGuidToInt(d.PropScale.MinVarID.ID, resData));
			}
			else
			{
				w.Write(Convert.ToInt32(true));
				w.Write(0);
				w.Write(DataConvert.VarGuidToInt(d.PropScale.MinVarID.ID, resData));
			}

			w.Write(d.PropCircleDial.StartAngle);
			w.Write(d.PropCircleDial.SlantAngle);
			w.Write(DataConvert.ColorToInt(d.PropCircleDial.ScaleColor));
			w.Write(d.PropCircleDial.MainScale);
			w.Write(d.PropCircleDial.DeputyScale);
			w.Write(2);

			w.Write(DataConvert.ColorToInt(d.PropBrush.ForeColor));
			w.Write(DataConvert.ColorToInt(d.PropBrush.BackColor));
			w.Write(d.PropBrush.FillStyle);

			w.Write(d.PropScale.FigureLength);
			w.Write(d.PropScale.DotPosition);
			w.Write(Convert.ToInt32(d.PropScale.IsShowFigure));
			w.Write(DataConvert.ColorToInt(d.PropScale.TextColor));
			w.Write(Convert.ToInt32(d.PropScale.IsRevrerse));
			w.Write(DataConvert.ColorToInt(d.PropCircleDial.NeedleColor));

			w.Write(d.PropArea.AreaCount);
			Prop_Brush[] brushes = Brush(d);
			// Each area writes its end value in the read variable's type, then the fill style and
			// colors of the brush with the same index.
			for(int i = 0; i < d.PropArea.AreaCount; ++i)
			{
				WriterConstant(w, type, d.PropArea.EndValue[i]);
				w.Write(brushes[i].FillStyle);
				w.Write(DataConvert.ColorToInt(brushes[i].ForeColor));
				w.Write(DataConvert.ColorToInt(brushes[i].BackColor));
			}

			StringProcess.WriteString(w, d.PropScale.PropFont.Font.Name);
			w.Write(d.PropScale.PropFont.Font.Size);
			w.Write(DataConvert.FontStyleToInt(d.PropScale.PropFont.Font.Style));
			CompilerHelper.RegisterFont(resData, d.PropScale.PropFont.Font);
		}
		#endregion

		/// <summary>
		/// Gathers the five area brushes in order, so area i uses PropBrush(i+1).
		/// </summary>
		private Prop_Brush[] Brush(SF_CircleDial dial)
		{
			Prop_Brush[] brushes = new Prop_Brush[5];
			brushes[0]	= dial.PropBrush1;
			brushes[1]	= dial.PropBrush2;
			brushes[2]	= dial.PropBrush3;
			brushes[3]	= dial.PropBrush4;
			brushes[4]	= dial.PropBrush5;
			return brushes;
		}

		/// <summary>
		/// Float types are written as float. Types with bit 0x80 clear are written as unsigned
		/// 32-bit and those with it set as signed 32-bit. Byte, Word and DWord are clamped first,
		/// e.g. -5 becomes 0. Char, Int and Long are clamped to the int range, e.g. -3,000,000,000
		/// becomes int.MinValue. The cast drops the fraction, so 3.7 is written as 3.
		/// </summary>
		private void WriterConstant(BinaryWriter writer, DataTypes type, decimal value)
		{
			if(type == DataTypes.Float)
			{
				writer.Write((float)value);
				return;
			}

			if(((int)type & 0x80) == 0)
			{
				switch(type)
				{
					case DataTypes.Byte:
					case DataTypes.Word:
					case DataTypes.DWord:
						if(value < 0)
							value = 0;
						if(value > uint.MaxValue)
							value = uint.MaxValue;
						break;
				}
				writer.Write((uint)value);
				return;
			}

			switch(type)
			{
				case DataTypes.Char:
				case DataTypes.Int:
				case DataTypes.Long:
					if(value < int.MinValue)
						value = int.MinValue;
					if(value > int.MaxValue)
						value = int.MaxValue;
					break;
			}
			writer.Write((int)value);
		}
	}
}
