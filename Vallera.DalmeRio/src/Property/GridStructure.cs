using System;
using Vallera.DalmeRio.Project;

namespace Vallera.DalmeRio.Property 
{
	/// <summary>
	/// SamplingColumnStructure
	/// </summary>
    [Serializable]
	public class SamplingColumnStructure : IPersistentObject
	{
		/// <summary>
		/// 其值为 DataSamplingView.Index，即为 guid。
		/// </summary>
		public Guid Index = Guid.Empty;

        /// <summary>
        /// 列项目类型
        /// </summary>
        public ColumnType FieldType = ColumnType.DataSampling;

        /// <summary>
		/// 数据采样显示格式（只有当列项目类型为时间类型，设置此属性才有效）
		/// </summary>
		public DateType DateFormat = DateType.yyyy_mm_dd;

		/// <summary>
		/// 数据采样显示格式 （只有当列项目类型为时间类型，设置此属性才有效）
		/// </summary>
		public TimeType TimeFormat = TimeType.hh_nn_ss;

		/// <summary>
		/// 栏位数据索引值 （只有当列项目类型为字段值类型，设置此属性才有效）
		/// </summary>
		public int DataIndex;

		/// <summary>
		/// 栏位宽度（Byte 组数量）
		/// </summary>
		public int FieldWidth;
        
		/// <summary>
		/// 列项目颜色
		/// </summary>
		public Prop_Brush ColumnColor = new Prop_Brush();

		/// <summary>
		/// 列标题
		/// </summary>
		public Prop_Text TitleRow = new Prop_Text();

		/// <summary>
		/// 数据采样属性中列表格式采样项目的数据格式。
		/// </summary>
		public DataType DataFormat;

		/// <summary>
		/// 数据采样属性中列表格式采样项目的小数点位置（整数部分 + 小数部分 + 小数点 应能被行宽整除，数据格式为整数 10，小数部分则为0；数据格式为实数 10，小数位为 2，则小数点位置取 2。）
		/// </summary>
		public int DotSite;

		/// <summary>
		/// 构造函式
		/// </summary>
		public SamplingColumnStructure(){
			
		}

		/// <summary>
		/// 读取阵列结构
		/// </summary>
		/// <param name="reader">PersistentReader</param>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args){ 
			// Version number written by SaveToStream; it is read and ignored, so the field layout
			// below is fixed.
			reader.ReadInt32();
			Index = reader.ReadGuid();
			FieldType = (ColumnType)reader.ReadInt32();
			DateFormat = (DateType)reader.ReadInt32();
			TimeFormat = (TimeType) reader.ReadInt32();
			DataIndex = reader.ReadInt32();
			FieldWidth = reader.ReadInt32();
			DataFormat = (DataType) reader.ReadInt32();
			DotSite = reader.ReadInt32();
			// Colours and titles are stored after the plain fields here, unlike the compiled
			// layout where titles come last and colours sit mid-record.
			ColumnColor.LoadFromStream(reader,args);
			TitleRow.LoadFromStream(reader, args);
		}

		/// <summary>
		/// 储存阵列结构
		/// </summary>
		/// <param name="writer">PersistentWriter</param>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args) { 
			// Field order here must match LoadFromStream exactly.
			writer.Write(2000); //Version
			writer.Write(Index);
			writer.Write((int)FieldType);
			writer.Write((int)DateFormat);
			writer.Write((int)TimeFormat);
			writer.Write(DataIndex);
			writer.Write(FieldWidth);
			writer.Write((int)DataFormat);
			writer.Write(DotSite);
			ColumnColor.SaveToStream(writer, args);
			TitleRow.SaveToStream(writer, args);
		} 
	}

	/// <summary>
	/// 网格结构
	/// 此部分建构成网格的属性
	/// </summary>
    [Serializable]
    public class GridStructure
	{
		/// <summary>
		/// 网格的组态栏标题
		/// 数据采样对象的ID( index)
		/// </summary>
		public Guid Index = Guid.Empty;

		/// <summary>
		/// 列项目排列顺序
		/// 如：索引值为 1，则该列项目是位于由左向右排在第 2 列的项目。
		/// </summary>
		public int SerialNo = -1;
		
		/// <summary>
		/// 列标题
		/// </summary>
		public String TitleName = "";
		
		/// <summary>
		/// 数据采样属性中列表格式采样项目的数据格式。
		/// XX#XX 如：LLLLLL#LL
		/// </summary>
		public String ColumnFormat = "";
	}
}
