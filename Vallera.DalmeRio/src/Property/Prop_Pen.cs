using System;
using System.Drawing ;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// Prop_Pen 的摘要描述。
	/// </summary>
	[Serializable]
	public class Prop_Pen : IPersistentObject
	{
		/// <summary>
		/// 建構式
		/// </summary>
		public Prop_Pen()
		{
			ForeColor = Color.White;
			BackColor = Color.Black;
			Style = PenStyle.Solid;
			Width = 1;
		}

		/// <summary>
		/// 畫筆的前景色
		/// </summary>
		public Color ForeColor;

		/// <summary>
		/// 畫筆的背景色
		/// </summary>
		public Color BackColor;

		/// <summary>
		/// 畫筆的樣式
		/// </summary>
		public PenStyle Style;

		/// <summary>
		/// 畫筆的大小
		/// </summary>
		public int Width;

		
		#region 從串流中載入
		/// <summary>
		/// 從串流中載入
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="args"></param>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			// The version is not checked, so the field order must match SaveToStream exactly.
			reader.ReadInt32();	//版本號碼

			ForeColor = reader.ReadColor();
			BackColor = reader.ReadColor();
			Style = (PenStyle)reader.ReadInt32();
			Width = reader.ReadInt32();
		}
		#endregion
		#region 儲存至串流中
		/// <summary>
		/// 儲存至串流中
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="args"></param>
		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			// Written first, and LoadFromStream skips it without checking it.
			writer.Write(2000);	//版本號碼
			
			// The order is foreground, background, style, width. Reading must use the same order.
			writer.Write(ForeColor);
			writer.Write(BackColor);
			
			writer.Write((int)Style);
			writer.Write(Width);
		}
		#endregion
	}
}
