using System;
using System.Drawing.Design;
using System.ComponentModel;

using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;
namespace Vallera.DalmeRio.Component
{	
	/// <summary>  
	/// 最大/最小 數值範圍指示
	/// </summary>
	[Serializable]
	public class Prop_NumericRange : IPersistentObject
	{
		#region Field
		/// <summary>  
		/// 是否開啟最大/最小 顏色檢視功能
		/// </summary>
		public bool IsUse;

		/// <summary>  
		/// type 0 為常數,1 為 動態，最大值之監看變數的ID
		/// </summary>
		public int MaxType;
		
		/// <summary>  
		/// 最大值的 constant 
		/// </summary>
		public decimal Max_Constant;
		
		/// <summary>  
		/// type 0 為常數,1 為 動態，最小值之監看變數的ID
		/// </summary>
		public int MinType;
		
		/// <summary>  
		/// 最小值的 constant 
		/// </summary>
		public decimal Min_Constant;

		/// <summary>  
		/// 最大值監看變數的ID
		/// </summary>
		public Prop_Tag MaxVarID = new Prop_Tag(SupportDataTypes.All);

		/// <summary>  
		/// 最大 "值/範圍" 的顏色設定
		/// </summary>
		public Prop_Text MaxColorSet = new Prop_Text();
		
		/// <summary>  
		/// 最小值監看變數的ID
		/// </summary>
		public Prop_Tag MinVarID = new Prop_Tag(SupportDataTypes.All);

		/// <summary>  
		/// 最小 "值/範圍" 的顏色設定 
		/// </summary>
		public Prop_Text MinColoSet = new Prop_Text();
		#endregion
		
		/// <summary>  
		/// 從檔案中讀取屬性
		/// </summary>
		public void LoadFromStream(PersistentReader reader,PersistentArgs args) 
		{
            // The version is read but not used, since only one layout exists; it must still be
            // consumed to keep the stream aligned.
            int version = reader.ReadInt32();

            IsUse = reader.ReadBoolean();
			MaxType = reader.ReadInt32();
			Max_Constant = reader.ReadDecimal();
			MaxVarID.ID = reader.ReadGuid();
			MaxColorSet.LoadFromStream(reader, args);
			MinType = reader.ReadInt32();
			Min_Constant = reader.ReadDecimal();
            MinVarID.ID = reader.ReadGuid();
			MinColoSet.LoadFromStream(reader, args);
		}

		/// <summary>  
		/// 寫入檔案
		/// </summary>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args) 
		{
            // The field order below must match LoadFromStream exactly, because the stream carries
            // no field names.
            writer.Write(2000);

            writer.Write(IsUse);
			writer.Write(MaxType);
			writer.Write(Max_Constant);
			writer.Write(MaxVarID.ID);

			MaxColorSet.SaveToStream(writer, args);

			writer.Write(MinType);
			writer.Write(Min_Constant);
			writer.Write(MinVarID.ID);

			MinColoSet.SaveToStream(writer, args);
		}
	}
}
