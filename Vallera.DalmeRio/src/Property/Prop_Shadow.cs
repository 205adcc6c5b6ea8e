using System;
using System.Drawing;
namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// PropSpecial 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_Shadow : IPersistentObject
	{
        /// <summary>
        /// 是否使用
        /// </summary>
		public bool IsUse = false;
		/// <summary>
		/// 陰影的顏色
		/// </summary>
		public Color ShadowColor = Color.Gray;
		/// <summary>
		/// 陰影的Y軸位置
		/// </summary>
		public int Offset_Y = 1;
		/// <summary>
		/// 陰影的X軸位置
		/// </summary>
		public int Offset_X = 1 ;

        /// <summary>
        /// Prop_Shadow 建構函數
        /// </summary>
		public Prop_Shadow()
		{
		}

		#region IPersistentObject Members

		public void LoadFromStream(PersistentReader reader, Vallera.DalmeRio.PersistentArgs args)
		{
			/// 版本
			int version = reader.ReadInt32();			
			IsUse = reader.ReadBoolean();	
			ShadowColor = reader.ReadColor();
			// X is stored before Y, opposite to the field declaration order.
			Offset_X = reader.ReadInt32();
			Offset_Y = reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, Vallera.DalmeRio.PersistentArgs args)
		{
			/// 版本
			writer.Write(2000);// 1.1.1版		
			// Stored order: version, use flag, color, X, Y.
			writer.Write(IsUse);		
			writer.Write(ShadowColor);
			writer.Write(Offset_X);
			writer.Write(Offset_Y);
		}

		#endregion
	}
}
