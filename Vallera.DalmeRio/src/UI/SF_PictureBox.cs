using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vallera.DalmeRio.UI
{
	/// <summary>
	/// PictureBox that, with FixedScale set, stretches its image only as far as the image's aspect
	/// ratio allows and centres it.
	/// </summary>
	public class SF_PictureBox : System.Windows.Forms.PictureBox
	{
		private bool _FixedScale = false;

		public bool FixedScale
		{
			get
			{
				return _FixedScale;
			}
			set
			{
				_FixedScale = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Image image = Image;
			if(!_FixedScale || image == null || SizeMode != PictureBoxSizeMode.StretchImage)
			{
				base.OnPaint(pe);
				return;
			}
			Rectangle r = ClientRectangle;
			if(r.Width <= 0 || r.Height <= 0 || image.Width <= 0 || image.Height <= 0)
			{
				return;
			}
			// The smaller ratio fits the whole image; e.g. 160x80 in 80x80 draws at 80x40.
			float scale = Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height);
			int w = Math.Max(1, (int)(image.Width * scale));
			int h = Math.Max(1, (int)(image.Height * scale));
			pe.Graphics.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
		}
	}
}
