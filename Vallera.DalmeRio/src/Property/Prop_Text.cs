/*
 * Holds text styling: fore and back colors, a transparency flag and ten text slots that the
 * constructor sets to empty strings. Clone copies into a new array, so strings in the copy can be
 * replaced without affecting the original. SaveToStream writes a version int, both colors, the
 * flag, the slot count and each string, and LoadFromStream reads them back in the same order.
 */
using System;
using System.Drawing;

namespace Vallera.DalmeRio.Property
{
	public class Prop_Text : ICloneable, IPersistentObject
	{
		public Color ForeColor = Color.White;
		public Color BackColor = Color.Black;
		public bool BackTransparent = true;
		public string[] Text = new string[10];

		public Prop_Text()
		{
			for (int i = 0; i < this.Text.Length; i++)
			{
				this.Text[i] = string.Empty;
			}
		}
		public object Clone()
		{
			Prop_Text prop = new Prop_Text();
			prop.BackColor = this.BackColor;
			prop.BackTransparent = this.BackTransparent;
			prop.ForeColor = this.ForeColor;
			prop.Text = new string[this.Text.Length];
			for (int i = 0; i < prop.Text.Length; i++)
			{
				prop.Text[i] = this.Text[i];
			}
			return prop;
		}
		#region IPersistentObject 成员

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int nVersion = reader.ReadInt32();
			this.ForeColor = reader.ReadColor();
			this.BackColor = reader.ReadColor();
			this.BackTransparent = reader.ReadBoolean();
			int count = reader.ReadInt32();
			// Strings past the ten slots are still read, to keep the stream aligned, but are
			// dropped; if fewer strings are stored, the remaining slots keep their current values.
			for (int i = 0; i < count; i++)
			{
				string s = reader.ReadString();
				if (i < Text.Length)
					Text[i] = s;
			}
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2000);
			writer.Write(this.ForeColor);
			writer.Write(this.BackColor);
			writer.Write(this.BackTransparent);
			writer.Write(this.Text.Length);
			// Null slots are written as empty strings, so every counted slot has a string to read
			// back.
			foreach (string s in this.Text)
				if (s == null)
					writer.Write("");
				else
					writer.Write(s);
		}

		#endregion
	}
}
