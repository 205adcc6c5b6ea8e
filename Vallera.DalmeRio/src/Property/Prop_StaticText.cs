using System;
using System.Drawing;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// Colours of a text the component draws itself (date, time): fore colour, back colour and
	/// whether the back is transparent.
	/// </summary>
	public class Prop_StaticText : IPersistentObject, ICloneable
	{
		public Color ForeColor = Color.White;
		public Color BackColor = Color.Black;
		public bool BackTransparent = true;

		public Prop_StaticText()
		{
		}

		/// <summary>
		/// Version, then the fields in the order SaveToStream writes them.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			ForeColor = reader.ReadColor();
			BackColor = reader.ReadColor();
			BackTransparent = reader.ReadBoolean();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(ForeColor);
			writer.Write(BackColor);
			writer.Write(BackTransparent);
		}

		public object Clone()
		{
			Prop_StaticText temp = new Prop_StaticText();
			temp.ForeColor = ForeColor;
			temp.BackColor = BackColor;
			temp.BackTransparent = BackTransparent;
			return temp;
		}
	}
}
