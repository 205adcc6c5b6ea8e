using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
	/// <summary>
	/// Button that shows the name and size of SelectFont; a click lets the user choose another font
	/// in a FontForm. SelectFontChanged is raised whenever SelectFont changes, also when set from
	/// code.
	/// </summary>
	public class FontControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button FontBT;
		private Font _selectFont;

		public event EventHandler SelectFontChanged;

		public FontControl()
		{
			FontBT = new System.Windows.Forms.Button();
			FontBT.Dock = DockStyle.Fill;
			FontBT.Name = "FontBT";
			FontBT.TextAlign = ContentAlignment.MiddleLeft;
			FontBT.Click += new EventHandler(FontBT_Click);
			Controls.Add(FontBT);
			Name = "FontControl";
			Size = new Size(104, 22);
			_selectFont = Font;
			UpdateText();
		}

		public Font SelectFont
		{
			get{return _selectFont;}
			set
			{
				if(value == null || value.Equals(_selectFont))
					return;
				_selectFont = value;
				UpdateText();
				if(SelectFontChanged != null)
					SelectFontChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Shows e.g. "Courier New, 12" on the button.
		/// </summary>
		private void UpdateText()
		{
			FontBT.Text = _selectFont.Name + ", " + _selectFont.SizeInPoints.ToString("0.##");
		}

		private void FontBT_Click(object sender, EventArgs e)
		{
			using(FontForm form = new FontForm())
			{
				form.FontChoice = _selectFont;
				if(form.ShowDialog(FindForm()) == DialogResult.OK)
					SelectFont = form.FontChoice;
			}
		}
	}
}
