/*
 * Serializable brush setting holding a fore color, a back color and a fill style that defaults to
 * 1. SaveToStream writes the integer 2000, both colors and the fill style, and LoadFromStream
 * reads them back in the same order, discarding the first integer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Property
{
	[Serializable]
	public class Prop_Brush : IPersistentObject
	{
		public Color	ForeColor = Color.Black;
		public Color	BackColor = Color.White;

		public int		FillStyle = 1;

		public Prop_Brush()
		{
		}

		#region IPersistentObject

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			reader.ReadInt32();
			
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
