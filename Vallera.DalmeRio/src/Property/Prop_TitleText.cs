/*
 * Holds a title's text color, background brush and per-language fonts, and persists them in that
 * order after a format number. Saving always writes 2001. Loading a file of 2000 or below reads
 * one Prop_Font instead and copies its font into each language slot that LanguageManager reports
 * valid, along with its alignment.
 */
using System.Drawing;
using System.ComponentModel;

using Vallera.DalmeRio.Project.F7000;

namespace Vallera.DalmeRio.Property
{
	public class Prop_TitleText : IPersistentObject
	{
		public Prop_Brush _propBrush;
		public Color _foreColor;
		public Prop_MultiFont _propFonts;
		public Prop_TitleText()
		{
			_propBrush = new Prop_Brush();
			_propFonts = new Prop_MultiFont();
			_foreColor = Color.White;
		}

		#region IPersistentObject 成員

		public void LoadFromStream(PersistentReader reader, PersistentArgs args)
		{
			int version = reader.ReadInt32();
			_foreColor = reader.ReadColor();
			_propBrush.LoadFromStream(reader, args);
			if (version <= 2000)
			{
				// This older path requires args to be a ComponentPersistentArgs; any other type
				// makes the cast throw.
				LanguageManager language = (LanguageManager)((Component.ComponentPersistentArgs)args).Project.GetManager("LanguageManager");
				Prop_Font tempFont = new Prop_Font();
				tempFont.LoadFromStream(reader, args);
				for (int i = 0; i < _propFonts.Fonts.Length; i++)
					if (language.IsVaild(i))
						_propFonts.Fonts[i] = tempFont.Font;
				_propFonts.Align = tempFont.Align;
			}
			else
				_propFonts.LoadFromStream(reader, args);
		}

		public void SaveToStream(PersistentWriter writer, PersistentArgs args)
		{
			writer.Write(2001);
			writer.Write(_foreColor);
			_propBrush.SaveToStream(writer, args);
			_propFonts.SaveToStream(writer, args);
		}

		#endregion
	}
}
