/*
 * Serializes a numeric display and entry component into a binary stream. After the base class
 * writes its part, Compiler appends a version number and then a fixed sequence of fields: colors,
 * format settings, tag indexes, range limits, shadow, font, notification, scaling, macro and
 * keyboard. Tag GUIDs become integer indexes through DataConvert.VarGuidToInt against resData. The
 * private helpers look up each tag's DataType in resData's VarTable to decide how the constant
 * range limits are encoded. The order of the writes is the stream layout, so a reader must consume
 * the fields in exactly this order.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	/// SF_NumbericCompiler 的摘要说明。
	/// </summary>
	public class SF_NumericCompiler : SF_ComponentCompiler
	{
        /// <summary>
        /// Format version, written first after the base class data; it identifies the field layout
        /// that follows.
        /// </summary>
        const int _Version = 1005;
		/// <summary>
		/// Object type code that GetObjectID returns for every numeric component, whatever its
		/// settings.
		/// </summary>
		const int _ID = 19;
		public SF_NumericCompiler()
		{
		}
		#region SF_ComponentCompiler Methods(重载)

		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		/// <summary>
		/// Every branch below writes the same number of 4-byte values, so the record length varies
		/// only with the base data, the font name and the macro data.
		/// </summary>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler (c, resData, stream);
			SF_Numeric component = (SF_Numeric)c;
			
			// The BinaryWriter wraps the caller's stream and is never closed here, so the stream
			// stays open for the caller.
			BinaryWriter writer = new BinaryWriter(stream);                      //流类
            writer.Write(_Version);                                       //版本号
            writer.Write(DataConvert.ColorToInt(component.PropText.ForeColor));   //字体颜色
            writer.Write(DataConvert.ColorToInt(component.PropText.BackColor));   //字体背景颜色
            // Booleans are written as Int32 0 or 1 throughout, here the transparent-background
            // flag. The same fore, back and transparent triple follows for the maximum color set
            // and then for the minimum color set.
            writer.Write(Convert.ToInt32(component.PropText.BackTransparent));
            writer.Write(DataConvert.ColorToInt(component.PropNumericRange.MaxColorSet.ForeColor));
            writer.Write(DataConvert.ColorToInt(component.PropNumericRange.MaxColorSet.BackColor));
            writer.Write(Convert.ToInt32(component.PropNumericRange.MaxColorSet.BackTransparent));
            writer.Write(DataConvert.ColorToInt(component.PropNumericRange.MinColoSet.ForeColor));
            writer.Write(DataConvert.ColorToInt(component.PropNumericRange.MinColoSet.BackColor));
            writer.Write(Convert.ToInt32(component.PropNumericRange.MinColoSet.BackTransparent));
            writer.Write(component.PropNumeric.NumericLength);                                    //数值显示域的长度
            writer.Write(component.PropNumeric.DotSite);                                         //数值显示域的小数位数
            writer.Write((int)component.PropNumeric.DisplayType);                                         //数值显示域的类型
            writer.Write(DataConvert.AlignToInt(component.PropFont.Align));               //显示位置
            writer.Write((int)component.PropNumeric.TypeChoice);                                     //操作模式

            //读写的显示格式
            writer.Write(Convert.ToInt32(component.PropNumeric.FillZero));
            // In read-write mode a single configured tag fills both slots. With only the write tag
            // set, its index is written as both read and write, and with only the read tag set,
            // the read tag is used for both. Otherwise each slot gets its own tag, even when both
            // are empty.
            if (component.PropNumeric.TypeChoice== NumericOperateMode.ReadWrite)
            {
                if (component.PropReadTag.ID==Guid.Empty&&component.PropWriteTag.ID!=Guid.Empty)
                {
                    writer.Write(DataConvert.VarGuidToInt( component.PropWriteTag.ID, resData));                     //数值读变量GUID号
                    writer.Write(DataConvert.VarGuidToInt( component.PropWriteTag.ID, resData));                     //数值写变量GUID号
                }
                else if(component.PropReadTag.ID!=Guid.Empty&&component.PropWriteTag.ID==Guid.Empty)
                {
                    writer.Write(DataConvert.VarGuidToInt( component.PropReadTag.ID, resData));                     //数值读变量GUID号
                    writer.Write(DataConvert.VarGuidToInt( component.PropReadTag.ID, resData));                     //数值写变量GUID号
                }
                else
                {
                    writer.Write(DataConvert.VarGuidToInt( component.PropReadTag.ID, resData));                     //数值读变量GUID号
                    writer.Write(DataConvert.VarGuidToInt( component.PropWriteTag.ID, resData));                     //数值写变量GUID号
                }
            }
            else
            {
                // Outside read-write mode each slot gets its own tag's index, whether or not that
                // tag is set.
                writer.Write(DataConvert.VarGuidToInt( component.PropReadTag.ID, resData));                     //数值读变量GUID号
                writer.Write(DataConvert.VarGuidToInt( component.PropWriteTag.ID, resData));                     //数值写变量GUID号
            }
                    
            writer.Write(Convert.ToInt32(component.PropNumericRange.IsUse));                                //范围监视功能是否使用
            // Only a MaxType of exactly 1 is written as 1; every other value is written as 0.
            // MinType below follows the same rule.
            if(component.PropNumericRange.MaxType==1)
            {
                writer.Write(Convert.ToInt32(true));                                             //范围上限类型 0:变量 1:常数
            }
            else
            {
                writer.Write(Convert.ToInt32(false));                                             //范围上限类型 0:变量 1:常数
            }
            if(component.PropNumericRange.MinType==1)
            {
                writer.Write(Convert.ToInt32(true));                                            //范围上下类型 0:变量 1:常数
            }
            else
            {
                writer.Write(Convert.ToInt32(false));                                            //范围上下类型 0:变量 1:常数
            }

            // The constant limits are encoded by the data type of the tag being written in Write
            // mode and in read-write mode with only the write tag set, and of the read tag otherwise.
            if (component.PropNumeric.TypeChoice==NumericOperateMode.Write
                || (component.PropNumeric.TypeChoice==NumericOperateMode.ReadWrite
                    && component.PropReadTag.ID==Guid.Empty && component.PropWriteTag.ID!=Guid.Empty))
            {
                // Each limit is written twice, first as a scaled integer and then as a float, so
                // the stream always carries both forms. The integer form is 0 for a Float tag, and
                // the float form is 0 for any type code other than 133.
                IntWriter(writer,component.PropWriteTag,component.PropNumeric,component.PropNumericRange.Max_Constant, resData );
                IntWriter(writer,component.PropWriteTag,component.PropNumeric,component.PropNumericRange.Min_Constant, resData );

                FloatWriter(writer,component.PropWriteTag,component.PropNumericRange.Max_Constant, resData );
                FloatWriter(writer,component.PropWriteTag,component.PropNumericRange.Min_Constant, resData );
            }
            else
            {
                IntWriter(writer,component.PropReadTag,component.PropNumeric,component.PropNumericRange.Max_Constant, resData );
                IntWriter(writer,component.PropReadTag,component.PropNumeric,component.PropNumericRange.Min_Constant, resData );

                FloatWriter(writer,component.PropReadTag,component.PropNumericRange.Max_Constant, resData );
                FloatWriter(writer,component.PropReadTag,component.PropNumericRange.Min_Constant, resData );
            }

            writer.Write(DataConvert.VarGuidToInt( component.PropNumericRange.MaxVarID.ID, resData));                    //范围上限变量
            writer.Write(DataConvert.VarGuidToInt( component.PropNumericRange.MinVarID.ID, resData));                    //范围上下变量
            writer.Write(Convert.ToInt32(component.PropShadow.IsUse));                            //置影字体
            writer.Write(DataConvert.ColorToInt( component.PropShadow.ShadowColor));                  //阴影色
            writer.Write(component.PropShadow.Offset_X);                              //X轴偏移量
            writer.Write(component.PropShadow.Offset_Y);                             //Y轴偏移量
            // The font is written as its name through StringProcess.WriteString, then its float
            // size and style code. It is also handed to CompilerHelper.RegisterFont together with
            // resData.
            StringProcess.WriteString(writer,component.PropFont.Font.Name);                 //字体名称
            writer.Write(component.PropFont.Font.Size);                              //字体大小
            writer.Write(DataConvert.FontStyleToInt( component.PropFont.Font.Style));                          //字体样式
		    CompilerHelper.RegisterFont(  resData,  component.PropFont.Font );
            // Notification is a flag and index pair: 0 and 0 with no notify tag, otherwise 1 and
            // the tag's index, so it always takes two ints.
            if(component.PropNotifyTag.ID==Guid.Empty)                                
            {                                                        
                writer.Write(0);                                    
                writer.Write(0);        //错误信息无变量，固定为0           
            }
            else
            {
                writer.Write(1);
                writer.Write(DataConvert.VarGuidToInt( component.PropNotifyTag.ID, resData));        //数值错误通知开关变量GUID号
            }                                                               

            writer.Write(component.PropAuthority);
            writer.Write(Convert.ToInt32(component.PropNumeric.UseStarShow));
            // Scaling block: use flag, gain, offset and a 0/1 rounding flag.
            writer.Write(Convert.ToInt32(component.PropNumericScale.IsUse));
            writer.Write(component.PropNumericScale.Gain);
            writer.Write( component.PropNumericScale.OffsetValue );
            writer.Write(Convert.ToInt32(component.PropNumericScale.RoundOff));

            // Writes the macro code of the component's "Setting" event through
            // CompilerHelper.WriterMacroData, which also receives resData.
            CompilerHelper.WriterMacroData( component.PropEventTable.GetEvent("Setting").MacroCode,writer,resData);

            writer.Write( (int)component.PropKeyboard.Action ); //当为外键盘时，生成的如何处理
            writer.Write( component.PropKeyboard.ScreenNo );
		}

        /// <summary>
        /// Writes a constant limit scaled by the number of decimal places and clamped to the tag's
        /// data type. A Float gets a 0 placeholder; the type codes with bit 128 set are written as
        /// signed values, the others as unsigned. Example: DotSite 2 and 3.5 give 350.
        /// </summary>
        void IntWriter(BinaryWriter writer,Prop_Tag tag,Prop_Numeric source,decimal Value,DataSet resData)
        {
            // A tag with no row in VarTable gives type code 0. That code takes the unsigned branch
            // and matches no clamp case.
            int typeNo = GetTypeNo(resData,tag.ID);
            // Scaling happens before clamping, so the limits are checked on the scaled value:
            // DotSite 1 and 200 give 2000, which code 130 clamps to 127.
            Value = GetDotValue(source,Value);
            if(typeNo==(int)DataTypes.Float)
            {
                writer.Write(0);
                return;
            }
            if((typeNo & 128)!=0)
            {
                switch(typeNo)
                {
                    case 130:
                        if(Value<sbyte.MinValue)
                            Value = sbyte.MinValue;
                        if(Value>sbyte.MaxValue)
                            Value = sbyte.MaxValue;
                        break;
                    case 131:
                        if(Value<Int16.MinValue)
                            Value = Int16.MinValue;
                        if(Value>Int16.MaxValue)
                            Value = Int16.MaxValue;
                        break;
                    case 132:
                        if(Value<Int32.MinValue)
                            Value = Int32.MinValue;
                        if(Value>Int32.MaxValue)
                            Value = Int32.MaxValue;
                        break;
                }
                // The decimal-to-int conversion truncates toward zero: DotSite 2 and -1.239 give
                // -123.9, which is written as -123.
                writer.Write((int)Value);
            }
            else
            {
                switch(typeNo)
                {
                    case 2:
                        if(Value<byte.MinValue)
                            Value = byte.MinValue;
                        if(Value>byte.MaxValue)
                            Value = byte.MaxValue;
                        break;
                    case 3:
                        if(Value<UInt16.MinValue)
                            Value = UInt16.MinValue;
                        if(Value>UInt16.MaxValue)
                            Value = UInt16.MaxValue;
                        break;
                    case 4:
                        if(Value<UInt32.MinValue)
                            Value = UInt32.MinValue;
                        if(Value>UInt32.MaxValue)
                            Value = UInt32.MaxValue;
                        break;
                }
                // For codes 2, 3 and 4, a negative scaled value is raised to 0 before the uint
                // conversion. That conversion also truncates: 3.567 with DotSite 2 becomes 356.
                writer.Write((uint)Value);
            }
        }
        /// <summary>
        /// Writes the limit unscaled as a 4-byte float only for type code 133. Every other code,
        /// including 0 for a tag missing from VarTable, gets an Int32 0, so the field is 4 bytes
        /// either way.
        /// </summary>
        void FloatWriter(BinaryWriter writer,Prop_Tag tag,decimal Value,DataSet resData)
        {
            int typeNo = GetTypeNo(resData,tag.ID);
            switch(typeNo)
            {
                case 133:
                    writer.Write((float)Value);
                    break;

                default:
                    writer.Write(0);
                    break;
            }
        }
        /// <summary>
        /// Looks up a tag by its GUID string in resData's VarTable and returns the DataType column
        /// as an int, or 0 when no row matches. The primary key on the Guid column is set on every
        /// call because DataRowCollection.Find needs one; the key stays set on the shared table
        /// afterwards.
        /// </summary>
        int GetTypeNo(DataSet resData, Guid index)
        {
            DataTable table = resData.Tables["VarTable"];
            table.PrimaryKey = new DataColumn[]{table.Columns["Guid"]};
            DataRow  findRow = table.Rows.Find(index.ToString());
            if(findRow!=null)
            {
                return Convert.ToInt32( findRow["DataType"] );
            }
            return 0;
        }
        /// <summary>
        /// Multiplies by 10 to the power DotSite, computed as a double and converted to decimal.
        /// DotSite 3 turns 1.5 into 1500, and DotSite 0 leaves the value unchanged.
        /// </summary>
        decimal  GetDotValue(Prop_Numeric source,decimal Value)
        {
            return Convert.ToDecimal( Math.Pow(10,source.DotSite) ) * Value;
        }
		#endregion
	}
}
