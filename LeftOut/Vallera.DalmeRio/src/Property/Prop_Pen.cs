/*
 * Holds pen colours, a PenStyle and a width, which default to white on black, solid and width 1.
 * They are persisted after a version number in the order fore colour, back colour, style, width.
 */
namespace Vallera.DalmeRio.Property
{
	using System;
	using System.Drawing;
	using Vallera.DalmeRio.Component.Animation;
	using Vallera.DalmeRio.Component;
	/// <summary>
	/// GdiPenProperty 的摘要描述。
	/// </summary>
	[Serializable] 
	public class Prop_Pen : IPersistentObject
	{
		public Color ForeColor;
		public Color BackColor;
		public PenStyle Style;
		public int Width;


		public Prop_Pen()
		{
			ForeColor = Color.White;
			BackColor = Color.Black;
			Style = PenStyle.Solid;
			Width = 1;

		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32(); // 版本號碼，目前沒有用到

			ForeColor = reader.ReadColor();
			BackColor = reader.ReadColor();
			// Style is stored as its integer value and cast back to PenStyle.
			Style = (PenStyle)reader.ReadInt32();
			Width = reader.ReadInt32();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);

			writer.Write(ForeColor);
			writer.Write(BackColor);
			writer.Write((int)Style);
			writer.Write(Width);
		}
		#endregion
    }

}
