/*
 * Text colours, defaulting to white on black with a transparent background. They are persisted as
 * fore colour, back colour and transparency flag, with no version tag, and Clone returns a
 * separate copy with the same values.
 */
using System;
using System.Drawing;
using Vallera.DalmeRio.Project;
using Vallera.DalmeRio.Service;
using Vallera.DalmeRio.Component;

namespace Vallera.DalmeRio.Property
{
	/// <summary>
	/// Prop_TextColor 的摘要說明。
	/// </summary>
	public class Prop_TextColor:IPersistentObject, System.ICloneable
	{
		public Color ForeColor = Color.White;
		public Color BackColor = Color.Black;
		public bool BackTransparent= true;
		public Prop_TextColor()
		{
		}

		/// <summary>
		/// Reads fields in exactly the order SaveToStream writes them. With no version tag, any
		/// change to this layout makes previously saved streams misread.
		/// </summary>
		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			ForeColor = reader.ReadColor();
			BackColor = reader.ReadColor();
			BackTransparent = reader.ReadBoolean();
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(ForeColor);
			writer.Write(BackColor);
			writer.Write(BackTransparent);
		}
		public object Clone()
		{
			Prop_TextColor temp = new Prop_TextColor();
			temp.ForeColor = ForeColor;
			temp.BackColor = BackColor;
			temp.BackTransparent = BackTransparent;
			return temp;
		}
	}
}
