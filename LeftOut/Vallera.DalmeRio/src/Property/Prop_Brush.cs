/*
 * Carries the fore colour, back colour and fill style for a brush, writes them after a version
 * number and reads them back in the same order.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using Vallera.DalmeRio.Component.Animation;
	using Vallera.DalmeRio.Component;

	/// <summary>
	/// GdiBrushProperty 的摘要描述。
	/// </summary>
	[Serializable] 
	public class Prop_Brush : IPersistentObject
	{
		public Color ForeColor = Color.Black;
		public Color BackColor = Color.White;
		/// <summary>
		/// FillStyle is stored as a plain integer and defaults to 1.
		/// </summary>
		public int FillStyle = 1;

		public Prop_Brush()
		{
		}
		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

			ForeColor = reader.ReadColor();
			BackColor = reader.ReadColor();
			FillStyle = reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write(ForeColor);
			writer.Write(BackColor);
			writer.Write(FillStyle);
		}

		#endregion
	}
}
