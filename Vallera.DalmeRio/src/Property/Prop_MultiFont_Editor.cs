/*
 * Shows a FontDialog seeded with the first language's font when that one is set; on OK the chosen
 * font goes to every language through SetAllFont.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.Property.UITypeEditor
{
	/// <summary>
	/// Property grid editor of a Prop_MultiFont: a font dialog sets the font of every language.
	/// </summary>
	public class Prop_MultiFont_Editor : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Prop_MultiFont fonts = value as Prop_MultiFont;
			if (fonts == null)
				return value;
			using (FontDialog dialog = new FontDialog())
			{
				if (fonts.Fonts[0] != null)
					dialog.Font = fonts.Fonts[0];
				if (dialog.ShowDialog() == DialogResult.OK)
					fonts.SetAllFont(dialog.Font);
			}
			// The same instance comes back, edited in place or untouched on cancel.
			return fonts;
		}
	}
}
