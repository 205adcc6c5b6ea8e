/*
 * Serializes a jog button into the compiled binary stream. After the base component record, it
 * writes surface colors, OFF and ON text blocks with per-language strings, OFF and ON picture
 * blocks, fonts, shadow, authority, the jog function settings, and the MouseDown and MouseUp
 * macros. The stream carries no field names, so the order of the writes is the layout. GetObjectID
 * returns a fixed object number, and the button's own data starts with a fixed version.
 * WriterConstant encodes the limit constant in the width and signedness of the written tag's data
 * type.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;

namespace Vallera.DalmeRio.Compiler
{
	public class SF_JogButtonCompiler :SF_ComponentCompiler
	{
		private const int _Version=1003;
		private const	int _ID=67;	
		public SF_JogButtonCompiler()
		{

		}

		public override int GetObjectID(Vallera.DalmeRio.Component.BaseComponent c)
		{
			return _ID;
		}

		/// <summary>
		/// base.Compiler must run first so the shared component fields come before this button's
		/// own data. c must be an SF_JogButton, or the cast throws InvalidCastException.
		/// </summary>
		public override void Compiler(Component.BaseComponent c,DataSet resData,Stream stream)
		{
			Vallera.DalmeRio.Component.SF_JogButton jogButton=(Vallera.DalmeRio.Component.SF_JogButton)c;
			base.Compiler (c, resData, stream);
			BinaryWriter writer=new BinaryWriter(stream);

			writer.Write(_Version);	//版本別
	
			writer.Write(jogButton.PropSurface.SurfaceType);	
			// This is the count of color states. Each loop below writes exactly this many OFF
			// colors and then ON colors, so OffColor and OnColor need at least three entries.
			writer.Write(3);
			for(int t=0;t<3;t++)
			{
			   writer.Write(DataConvert.ColorToInt(jogButton.PropSurface.OffColor[t]));
			}
			for(int t=0;t<3;t++)
			{
				writer.Write(DataConvert.ColorToInt(jogButton.PropSurface.OnColor[t]));
			}	
			writer.Write(DataConvert.AlignToInt(jogButton.PropFonts.Align));


			//LanguageTable
			DataTable tabl=resData.Tables["LanguageTable"];
			writer.Write(1);	//版本別
			writer.Write((int)Vallera.DalmeRio.Component.DataSourceType.Constant);
			writer.Write(0);
			writer.Write(0);
			writer.Write(tabl.Rows.Count);
			string[] texts=new string[tabl.Rows.Count];
			int oi,ei;
			// Each LanguageTable row maps a position in the component's own text array
			// (OriginalIndex) to an output slot (Index). For example, a row with OriginalIndex 2
			// and Index 0 puts Text[2] first. The strings are then written in slot order, starting
			// from Index 0.
			foreach(DataRow r in tabl.Rows)
			{
				oi=(int)r["OriginalIndex"];
				ei=(int)r["Index"];
				texts[ei]=jogButton.PropOffText.Text[oi];
			}
			for(int g=0;g<texts.Length;g++)
			{
				StringProcess.WriteString(writer,texts[g]);
			}
			
			writer.Write(DataConvert.ColorToInt(jogButton.PropOffText.ForeColor));
			writer.Write(DataConvert.ColorToInt(jogButton.PropOffText.BackColor));
			writer.Write(Convert.ToInt32(jogButton.PropOffText.BackTransparent));
			writer.Write(0);	//字型編號
						
			writer.Write(DataConvert.AlignToInt(jogButton.PropFonts.Align));

			//ON 的字	
			//LanguageTable
			
			writer.Write(1);	//版本別
			writer.Write(1);
			writer.Write(tabl.Rows.Count);
			// The same LanguageTable mapping is applied to the ON text, so both text blocks hold
			// the same number of strings in the same language order.
			texts=new string[tabl.Rows.Count];
			foreach(DataRow r in tabl.Rows)
			{
				oi=(int)r["OriginalIndex"];
				ei=(int)r["Index"];
				texts[ei]=jogButton.PropOnText.Text[oi];
			}
			for(int g=0;g<texts.Length;g++)
			{
				StringProcess.WriteString(writer,texts[g]);
			}
			
			writer.Write(DataConvert.ColorToInt(jogButton.PropOnText.ForeColor));
			writer.Write(DataConvert.ColorToInt(jogButton.PropOnText.BackColor));
			writer.Write(Convert.ToInt32(jogButton.PropOnText.BackTransparent));
			writer.Write(0);	//字型編號
						
			writer.Write(DataConvert.AlignToInt(jogButton.PropFonts.Align));

			//OFF 的圖
			writer.Write(1);
			writer.Write(2);
			writer.Write(0);
			writer.Write(0);
			writer.Write(1);	//圖形的個數
			//Picture
			Vallera.DalmeRio.Component.BaseComponent bComponent = (Vallera.DalmeRio.Component.BaseComponent)jogButton;
			// The value returned by CompilerHelper.AddImage for the image ID is written here, not
			// the ID itself.
			writer.Write(CompilerHelper.AddImage(bComponent, jogButton.PropOffPicture.ImageID, resData));
			writer.Write((int)jogButton.PropOffPicture.SizeMode);
			writer.Write(Convert.ToInt32(jogButton.PropOffPicture.UseTransparent));
			Color trans=ImageProcess.ColorConvert(jogButton.PropOffPicture.TransparentColor,jogButton.ColorType);
			writer.Write(DataConvert.ColorToInt(trans));
			writer.Write(0);		//版面配置
			writer.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));

			//ON 的圖
			writer.Write(1);
			writer.Write(1);
			writer.Write(1);	//圖形的個數
			//Picture
			writer.Write(CompilerHelper.AddImage(bComponent, jogButton.PropOnPicture.ImageID, resData));
			writer.Write((int)jogButton.PropOnPicture.SizeMode);
			writer.Write(Convert.ToInt32(jogButton.PropOnPicture.UseTransparent));
			trans=ImageProcess.ColorConvert(jogButton.PropOnPicture.TransparentColor,jogButton.ColorType);
			writer.Write(DataConvert.ColorToInt(trans));
			writer.Write(0);		//版面配置
			writer.Write(DataConvert.AlignToInt(ContentAlignment.MiddleCenter));

			CompilerHelper.WriterMultiFont(writer,resData,jogButton.PropFonts);
			writer.Write(Convert.ToInt32(jogButton.PropShadow.IsUse));
			writer.Write(DataConvert.ColorToInt(jogButton.PropShadow.ShadowColor));
			writer.Write(jogButton.PropShadow.Offset_X);
			writer.Write(jogButton.PropShadow.Offset_Y);
	
			writer.Write(jogButton.PropAuthority);

			// The write tag's data type decides how the limit constant and the interval are
			// encoded, so it is looked up before either of them is written.
			DataTypes writeType=DataConvert.GetVarDataType(jogButton.PropFunction.PropWriteTag.ID,resData);	
			writer.Write((int)jogButton.PropFunction.IncreaseMode);
			writer.Write(DataConvert.VarGuidToInt(jogButton.PropFunction.PropWriteTag.ID,resData));	
			writer.Write(DataConvert.VarGuidToInt(jogButton.PropFunction.PropReadTag.ID,resData));		
			writer.Write(jogButton.PropFunction.LimitType);
			// LimitType chooses between an inline constant and a variable reference. Any value
			// other than Constant writes the LimitTag variable's number.
			if(jogButton.PropFunction.LimitType==(int)Vallera.DalmeRio.Component.DataSourceType.Constant)
			{//常數
				this.WriterConstant (writer, writeType, jogButton.PropFunction.Limit);
			}
			else
			{//記憶體位址
				writer.Write(DataConvert.VarGuidToInt(jogButton.PropFunction.LimitTag.ID,resData));
			}
			// A Float write tag gets a 4-byte float interval, and any other type gets an Int32. If
			// Interval holds a fractional number, Convert.ToInt32 rounds it rather than truncating
			// it.
			if(writeType==DataTypes.Float)
			{
				writer.Write(Convert.ToSingle(jogButton.PropFunction.Interval));
			}
			else
			{
				writer.Write(Convert.ToInt32(jogButton.PropFunction.Interval));
			}
			writer.Write(jogButton.PropFunction.Timer1);
			writer.Write(jogButton.PropFunction.Timer2);

			CompilerHelper.WriterMacroData(jogButton.PropEventTable.GetEvent("MouseDown").MacroCode,writer,resData);
			CompilerHelper.WriterMacroData(jogButton.PropEventTable.GetEvent("MouseUp").MacroCode,writer,resData);   
		}
		/// <summary>
		/// Writes a decimal in the form the tag type needs. Float is written as a float, types
		/// whose code has bit 128 set as a clamped signed Int32, and the rest as a clamped UInt32.
		/// For example, an Int tag with 40000 is written as 32767, and a Byte tag with -5 is
		/// written as 0. The decimal-to-integer casts drop any fraction, so 12.7 becomes 12.
		/// </summary>
		private void WriterConstant(BinaryWriter writer,DataTypes type,decimal value)
		{
			if(type==DataTypes.Float)
			{
				writer.Write((float)value);
				return;
			}
			if(((int)type & 128)!=0)
			{
					
				switch(type)
				{
					case DataTypes.Char:
						if(value<-128)
						{
							value=-128;
						}
						if(value>127)
						{
							value=127;
						}
						break;
					case DataTypes.Int:
						if(value<-32768)
						{
							value=-32768;
						}
						if(value>32767)
						{
							value=32767;
						}
						break;
					case DataTypes.Long:
						if(value<Int32.MinValue)
						{
							value=Int32.MinValue;
						}
						if(value>Int32.MaxValue)
						{
							value=Int32.MaxValue;
						}
						break;
				}
				// Signed types not named in the switch are not clamped, so a value outside the
				// Int32 range makes this cast throw OverflowException.
				writer.Write((Int32)value);		
			}
			else
			{
				switch(type)
				{
					case DataTypes.Byte:
						if(value<0)
						{
							value=0;
						}
						if(value>255)
						{
							value=255;
						}
						break;
					case DataTypes.Word:
						if(value<0)
						{
							value=0;
						}
						if(value>65535)
						{
							value=65535;
						}
						break;
					case DataTypes.DWord:
						if(value<0)
						{
							value=0;
						}
						if(value>UInt32.MaxValue)
						{
							value=UInt32.MaxValue;
						}
						break;
				}
				writer.Write((UInt32)value);		
			}
		}	
	}
}
