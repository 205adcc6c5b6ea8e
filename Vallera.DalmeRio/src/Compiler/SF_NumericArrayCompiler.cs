/*
 * Compiles a large numeric display array. It writes the shared component fields, then its own
 * version, authority, bound variable and display settings. Next come the column widths and row
 * heights, each as a count followed by values. Then the max and min range limits with their
 * colors, the shadow, the font, the Setting macro and the keyboard action. Range constants are
 * scaled by ten to the power of DotSite. They are then encoded in the bound variable's data type,
 * which is looked up in VarTable.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections;
using Vallera.DalmeRio;
using Vallera.DalmeRio.Component;
using Vallera.DalmeRio.Compiler;


namespace Vallera.DalmeRio.Compiler
{
	/// <summary>
	///大数码管编译器
	/// </summary>
	public class SF_NumericArrayCompiler:SF_ComponentCompiler
	{
		private const int _Version = 1001;
		private const int _ID = 82;//大数码管

		public SF_NumericArrayCompiler()
		{

		}

		//获得变量的数据类型
		private int GetTypeNo(DataSet resData,Guid index)
		{
			
			// Looks up the variable's DataType code by Guid. Each call sets the primary key of the
			// shared VarTable so that Rows.Find can be used.
			DataTable table = resData.Tables["VarTable"];

			// 设置主键
			table.PrimaryKey = new DataColumn[] { table.Columns["Guid"] };

			//读取数据
			DataRow row = table.Rows.Find(index.ToString());
			// If no row matches the Guid string, the method returns 0. The caller then uses 0 as
			// the DataTypes value.
			if(row != null)
			{
				return Convert.ToInt32(row["DataType"]);
			}

			return 0;
		}

        /// <summary>
        /// Writes a count prefix followed by each value as an Int32. Every element must be a boxed
        /// Int32, or the foreach cast throws.
        /// </summary>
        private void WriteIntArray(CompileWriter writer, ArrayList list)
        {
            writer.Write(list.Count);//写入数目
            foreach (Int32 value in list)
            {
                writer.Write(value);
            }
        }

        /// <summary>
        /// Builds the column widths when IsColumnWrite is true and the row heights otherwise. If
        /// the equal-size option is set, GetEqualSize splits the total width or height over the
        /// count. Otherwise GetSizeList builds the sizes from the per-cell settings. The result is
        /// written with a count prefix.
        /// </summary>
        private void WriteIntArray(CompileWriter writer, SF_NumericArray array, Boolean IsColumnWrite)
        {
            // This placeholder is always replaced by one of the four branches below.
            ArrayList list = new ArrayList();//写入索引

            if (IsColumnWrite)
            {
                if (array.PropNumericArray.IsEqualColumnSize)
                {
                    list = array.GetEqualSize(array.Width, array.PropNumericArray.ColumnCount);
                }
                else
                {
                    list = array.GetSizeList(array.PropWidth, array.Width);
                }
            }
            else
            {
                if (array.PropNumericArray.IsEqualRowSize)
                {
                    list = array.GetEqualSize(array.Height, array.PropNumericArray.RowCount);
                }
                else
                {
                    list = array.GetSizeList(array.PropHeight, array.Height);
                }
            }
            writer.Write(list.Count);//写入数目
            foreach (Int32 value in list)
            {
                writer.Write(value);
            }

        }
      
		
		//获得小数位换后的实际数值
		private decimal GetDotValue(Prop_NumericArray source , decimal Value)
		{
			decimal ret;

			// Turns the displayed value into the stored integer form. For example, with DotSite 2,
			// 12.34 becomes 12.34 × 100 = 1234.
			ret = Value * Convert.ToDecimal( Math.Pow(10,source.DotSite) );

			return ret;
		}
	
		/// <summary>
		/// 获得组件的ID
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public override int GetObjectID(BaseComponent c)
		{
			return _ID;
		}

		/// <summary>
		/// 编译组件对象
		/// </summary>
		/// <param name="c">图素对象</param>
		/// <param name="stream">导出流</param>
		public override void Compiler(BaseComponent c, DataSet resData, Stream stream)
		{
			base.Compiler(c, resData, stream);

			SF_NumericArray index = (SF_NumericArray)c;

			CompileWriter writer = new CompileWriter(stream);

			// The type is looked up before anything is written, so both range constants below use
			// the same encoding.
			int valueType = GetTypeNo(resData,index.PropNumericArray.PropTag.ID);

			// The version follows the shared fields written by SF_ComponentCompiler.
			writer.Write(_Version);
			writer.Write(index.PropAuthority);//权限，读写,写入属性。

			writer.WriteVarID(index.PropNumericArray.PropTag.ID, resData);
			writer.Write(index.PropNumericArray.DataShowMode);

			writer.Write( (int)index.PropNumericArray.DisplayType);
			writer.Write(index.PropNumericArray.FillZero);
            writer.Write(index.PropNumericArray.NumericLength);
            writer.Write(index.PropNumericArray.DotSite);
			writer.Write(index.PropText.ForeColor);
			writer.Write(index.PropText.BackColor);
			writer.Write(index.PropText.BackTransparent);
            writer.WriteAlignment(index.PropFont.Align);
			writer.Write(index.PropNumericArray.IsReadOnly);
			writer.Write(index.PropNumericArray.LineColor);

            //系列化初列表和行列表
            WriteIntArray(writer, index, true);
            // Columns are written first, then rows. Each is its own count-prefixed list.
            WriteIntArray(writer, index, false);

			writer.Write(index.PropNumericRange.IsUse);

			writer.Write( index.PropNumericRange.MaxType);
			// The max constant is scaled first and then clamped for valueType. For example,
			// DotSite 1 with a Long variable turns 99.5 into 995.
			writer.WriteConstant((DataTypes)valueType, GetDotValue(index.PropNumericArray,index.PropNumericRange.Max_Constant));

			// The variable ID is written whatever MaxType holds, so the record layout stays fixed.
			writer.WriteVarID(index.PropNumericRange.MaxVarID.ID, resData);
			
			writer.Write(index.PropNumericRange.MaxColorSet.ForeColor);
			writer.Write(index.PropNumericRange.MaxColorSet.BackColor);
			writer.Write(index.PropNumericRange.MaxColorSet.BackTransparent);

			writer.Write( index.PropNumericRange.MinType);
			// The min limit uses the same layout as the max: a constant followed by a variable ID.
			writer.WriteConstant((DataTypes)valueType, GetDotValue(index.PropNumericArray,index.PropNumericRange.Min_Constant));
			writer.WriteVarID(index.PropNumericRange.MinVarID.ID, resData);

			writer.Write(index.PropNumericRange.MinColoSet.ForeColor);
			writer.Write(index.PropNumericRange.MinColoSet.BackColor);
			writer.Write(index.PropNumericRange.MinColoSet.BackTransparent);
		

			writer.Write(index.PropShadow.IsUse);
			writer.Write(index.PropShadow.ShadowColor);
			writer.Write(index.PropShadow.Offset_X);
			writer.Write(index.PropShadow.Offset_Y);

			// The font name and size are written before its style flags.
			writer.Write(index.PropFont.Font.Name);
			writer.Write(index.PropFont.Font.Size);

			
			writer.WriteFontStyle(index.PropFont.Font.Style);

			writer.WriteMacro(resData, index.PropEventTable.GetEvent("Setting").MacroCode);

			// The keyboard action enum is written as an int, followed by the screen number.
			writer.Write((int)index.PropKeyboard.Action);
			writer.Write(index.PropKeyboard.ScreenNo);
		}
	}
}
